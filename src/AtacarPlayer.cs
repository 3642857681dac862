/*
 * Turns the assigned m_Attack object on or off through two public calls, each doing nothing when
 * no object is assigned.
 */
using UnityEngine;

public class AtacarPlayer : MonoBehaviour {

    [Space(5)]
    public GameObject m_Attack;


    public void AtackEnemyOn()
    {
        if (m_Attack != null)
        {
            m_Attack.SetActive(true);
        }
     
    }
    public void AtackEnemyOff()
    {
        if (m_Attack != null)
        {
            m_Attack.SetActive(false);
        }

      
    }
    

    
}
