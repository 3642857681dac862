/*
 * m_ovni is hidden from Awake and shown while a Player-tagged collider stays in this trigger. It
 * is hidden again when that collider leaves.
 */
using UnityEngine;

public class StateOvni : MonoBehaviour
{

    public GameObject m_ovni;
    private void Awake()
    {
        m_ovni.SetActive(false);
    }

    private void Update()
    {
        



    }


    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {


            m_ovni.SetActive(true);
           


        }




    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {

            m_ovni.SetActive(false);
            


        }
    }
}
