/*
 * Moves a NavMesh agent toward the object tagged Player. Within m_disViewPlayer it chases and
 * shows m_hitWater. Within m_disAtaque it turns flat toward the player, drops its speed to 0 and
 * sets the Atackenemy bool. Awake picks a random speed, and Start swaps walk1_enemy for one of
 * m_correr's first three clips.
 */
using UnityEngine;
using UnityEngine.AI;

public class MoveAgent : MonoBehaviour
{


 [Space(5), TextArea(2, 4)]
  public string Descripcion;
  [Space(5)]
    public GameObject m_hitWater;
    
  [Space(5)]
  public float m_disViewPlayer;

  private Vector3 m_disMaxPlayer;
  public float m_disatncia;

  [Space(5)]
  public float m_disAtaque;

  [Space(5)]
  public AnimationClip[] m_correr;
    private AnimatorOverrideController m_animatorOverriderController;
    private Animator m_anim;
    public int m_correrIndex;
    private float m_speedEnemy;
  private NavMeshAgent m_agent;
  private GameObject m_player;
  GameObject[] m_enemys;
  private bool m_stopOrientacion;
  float m_speed;

    
    void Awake()
    {
       
        m_agent = GetComponent<NavMeshAgent>();
        m_player = GameObject.FindGameObjectWithTag("Player");
        // The float Random.Range includes both ends, giving a speed between 2 and 3. m_speed keeps
        // it so the speed can be restored after attacking.
        m_agent.speed = Random.Range(2.0f, 3.0f);

        m_speed = m_agent.speed;
       

    }
    private void Start()
    {

       
        // The integer Random.Range excludes the upper bound and yields 0, 1 or 2, so m_correr
        // needs at least three clips.
        m_correrIndex = Random.Range(0, 3);

        m_anim = GetComponent<Animator>();

        // A new override controller per instance lets each enemy replace walk1_enemy without
        // changing the shared controller used by others.
        m_animatorOverriderController = new AnimatorOverrideController(m_anim.runtimeAnimatorController);
        m_anim.runtimeAnimatorController = m_animatorOverriderController;

        m_animatorOverriderController["walk1_enemy"] = m_correr[m_correrIndex];

     
    }

    void Update()
    {
        
        // These defaults are reapplied every frame and the branches below overwrite them. With no
        // player found, the enemy simply stands idle.
        m_agent.isStopped = true;
        m_anim.SetBool("Atackenemy", false);
        m_anim.SetBool("IdleEnemy", true);
        if (m_player == null || m_agent == null )
        {
            return;
        }

       
        m_disatncia = Vector3.Distance(m_player.transform.position, transform.position);

        if (m_disatncia < m_disViewPlayer)
        {
            m_agent.destination = m_player.transform.position;

            m_agent.isStopped = false;

            m_anim.SetBool("IdleEnemy", false);

            m_hitWater.SetActive(true);

        }
        else
        {

            
           m_hitWater.SetActive(false);  
            m_agent.isStopped = true;  
            m_anim.SetBool("IdleEnemy", true);
        }
        if (m_disatncia <= m_disAtaque && m_player != null)
        {
   
            Vector3 orientation = m_player.transform.position - transform.position;
            // Zeroing y keeps the enemy upright, so a player standing higher up does not tilt it.
            orientation.y = 0;
            transform.rotation = Quaternion.LookRotation(orientation);

            m_agent.speed = 0;
            m_anim.SetBool("Atackenemy", true);

        }
        else
        {
            m_anim.SetBool("Atackenemy", false);
            m_agent.speed = m_speed;


        }
     
        
        
    }

  
}
