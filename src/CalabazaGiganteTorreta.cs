/*
 * A turret that turns to face its tagged target on the horizontal plane while the target is within
 * 10 units. In range, it fires a bullet from m_target once ContAnimacion has been called three
 * times since the last shot. Outside that range the counter keeps growing, so the first in-range
 * frame can fire at once.
 */
using UnityEngine;

public class CalabazaGiganteTorreta : MonoBehaviour
{


    GameObject m_player;
    public float m_disPlayer;
    public Rigidbody m_bullet;
    Rigidbody m_clonBullet;
    public float m_speed;
    public int m_contar;
    public Transform m_target;

    // Use this for initialization
    void Start()
    {
        m_player = GameObject.FindGameObjectWithTag("TargetPumpkingBig");
    }


    // Update is called once per frame
    void Update()
    {

        if (m_player != null)
        {
            m_disPlayer = Vector3.Distance(transform.position, m_player.transform.position);
            if (m_disPlayer < 10f)
            {
                Vector3 m_lookPos = m_player.transform.position - transform.position;
                // Zeroing y keeps the turret upright, turning only about the vertical axis.
                m_lookPos.y = 0;
                transform.rotation = Quaternion.LookRotation(m_lookPos);
                if (m_contar >= 3)
                {
                    m_clonBullet = Instantiate(m_bullet, m_target.position, m_target.rotation);
                    m_clonBullet.AddForce(m_target.forward * m_speed);
                    m_contar = 0;
                }

            }




        }
    }
    public void ContAnimacion()
    {
        m_contar++;
    }



}
