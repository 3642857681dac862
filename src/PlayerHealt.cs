/*
 * Each damage call stops ArmaPlayer's shooting, fires the damage trigger, activates m_audioDamage
 * and advances a hit counter. That counter picks which damage effect to show and triggers
 * hitcamera on the CameraTarget animator. DestruirPlayer unparents and shows m_fxdestruir, then
 * destroys the object tagged Player.
 */
using UnityEngine;
using System.Collections.Generic;


public class PlayerHealt : MonoBehaviour
{

    [Space(5), TextArea(2, 4)]
    public string Descripcion;
    public List<GameObject> m_listFxDamage = new List<GameObject>();

    [Space(5)]
    public GameObject m_fxdestruir;
   
    [Space(5)]
    public GameObject m_audioDamage;
  
    [Space(5)]
    public int m_contar;


    private Animator m_animCamara;
    private GameObject m_camara;
    private Animator m_anim;

    private GameObject m_player;
    private Animator m_animCamera;
    private GameObject m_interface;
    private ArmaPlayer armaPlayer;

    private void Awake()
    {
        m_player = GameObject.FindGameObjectWithTag("Player");

        m_anim = GetComponent<Animator>();

        m_camara = GameObject.FindGameObjectWithTag("CameraTarget");

        m_animCamara = m_camara.GetComponent<Animator>();

        armaPlayer = GetComponent<ArmaPlayer>();
    }

    public void AnimDamagePlayerOn()
    {

      
        armaPlayer.ShooterStop();

        m_anim.SetTrigger("damage");

        m_audioDamage.SetActive(true);

        m_contar += 1;

        // Starting from 0, calls 1 to 9 show list entries 1 to 9 with the camera trigger. Call 10
        // shows nothing, and call 11 resets the count to 0. The list therefore needs at least ten
        // entries.
        if (m_contar < 10)
        {

            m_listFxDamage[m_contar].SetActive(true);
            
            m_animCamara.SetTrigger("hitcamera");

          
        }
        if(m_contar > 10)
        {
            m_contar = 0;

        }

    }

    public void DestruirPlayer()
    {

        // Unparenting keeps the effect from being destroyed along with the player if it sits under
        // it.
        m_fxdestruir.transform.parent = null;
        m_fxdestruir.SetActive(true);
        Destroy(m_player, 0.1f);

         
      
        



    }



}
