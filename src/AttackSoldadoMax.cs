/*
 * Spawns m_bullet copies forward on a frame count: m_contar grows by one per Update, and at 20 it
 * resets and a bullet is launched with m_speed force.
 */
using UnityEngine;

public class AttackSoldadoMax : MonoBehaviour {


    Rigidbody m_clonBullet;

public     Rigidbody m_bullet;
    public float m_speed;
    public float m_contar;
   
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if(gameObject != null)
        {
            m_contar++;
            if (m_contar >= 20)
            {
                m_contar = 0;

                m_clonBullet = Instantiate(m_bullet, transform.position, transform.rotation);
                m_clonBullet.AddForce(transform.forward * m_speed);


            }

        }


       
	}
}
