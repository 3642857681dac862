/*
 * While the Player stays in this trigger and is farther than m_disMax from m_target, pooled
 * enemies from m_enemys are activated one at a time. Leaving the trigger resets the counters, the
 * interval to 2 seconds and the cap to 15. Enemies already shown are not deactivated.
 */
using UnityEngine;


public class SpawnsEnemy : MonoBehaviour
{


    [Space(5), TextArea(2, 4)]
    public string Descripcion;

    [Space(5)]
    public GameObject[] m_enemys;
    [Space(5)]
    public int m_contEnemmy;
    [Space(5)]
    public float m_contadorMax;
    [Space(5)]
    public float m_contador;
    [Space(5)]
    public int m_maxEnemys = 15;
    [Space(5)]
    public float m_disMax;
    [Space(5)]
    public Transform m_target;

    [Space(5)]
    public bool m_generaEnemigos;


    private GameObject m_player;


    void Awake()
    {
        m_player = GameObject.FindGameObjectWithTag("Player");
    }

    public void OnTriggerStay(Collider other)
    {

        //Detecta la distancia del player ,si esta dentro del area --- Sino crea enemmigos.//
        if (m_player)
        {
            Vector3 orientation = m_player.transform.position - m_target.position;

            // Comparing squared lengths avoids a square root; for example, m_disMax 10 is compared
            // against 100.
            float distancia = orientation.sqrMagnitude;

            if (distancia > m_disMax * m_disMax)
            {
                m_generaEnemigos = true;

            }
            else
            {
                m_generaEnemigos = false;
            }

        }


        if (other.gameObject.CompareTag("Player") && m_generaEnemigos)
        {

            if (m_contEnemmy < m_maxEnemys)
            {
                // Inside a trigger callback, Time.deltaTime gives the fixed step, so m_contador
                // counts seconds spent in the trigger. With m_contadorMax 2, one enemy appears
                // every 2 seconds.
                m_contador += 1.0f * Time.deltaTime;
                if (m_contador >= m_contadorMax)
                {
                    m_contador = 0;
                    m_contEnemmy += 1;
                    // Enemies are taken in array order, so m_enemys needs at least m_maxEnemys
                    // entries.
                    m_enemys[m_contEnemmy - 1].SetActive(true);


                }
            }
            else
            {
                m_contador = 0;
                m_contEnemmy = m_maxEnemys;

            }


        }
    }
    //Resetea todos los valores
    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {

            m_contEnemmy = 0;
            m_contador = 0;
            m_contadorMax = 2;
            m_maxEnemys = 15;

            m_generaEnemigos = false;
        }

    }






}
