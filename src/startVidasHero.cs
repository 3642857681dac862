/*
 * When an object tagged Player enters the trigger, this shows m_fxHealt, hides its own renderer
 * and collider and calls SumaVidasExtras on the interface script. It then plays its sound and
 * deactivates itself two seconds later. OnEnable re-enables the renderer and collider so the
 * object can be reactivated.
 */
using UnityEngine;


public class StartVidasHero : MonoBehaviour
{
 
    private GameObject m_interfaz;
    private InterfacePrincipal m_scriptInterfaz;
    private AudioSource m_audio;
    private MeshRenderer m_renderer;
    private SphereCollider m_collider;

    public GameObject m_fxHealt;

    public void OnEnable()
    {
        this.gameObject.GetComponent<Renderer>().enabled = true;
        this.gameObject.GetComponent<SphereCollider>().enabled = true;
    }
    void Awake()
    {
        m_audio = GetComponent<AudioSource>();
        m_renderer = GetComponent<MeshRenderer>();
        m_collider = GetComponent<SphereCollider>();
        // An object tagged interfaz must exist at Awake, or the next line throws on a null
        // reference.
        m_interfaz = GameObject.FindGameObjectWithTag("interfaz");
        m_scriptInterfaz = m_interfaz.GetComponent<InterfacePrincipal>();
 
    }
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            m_fxHealt.SetActive(true);
            m_collider.enabled = false;
            m_renderer.enabled = false;
            m_scriptInterfaz.SumaVidasExtras();
            
            m_audio.Play();
            // Invoke by name calls this class's Destroy below, which only deactivates the object.
            Invoke("Destroy", 2.0f);

        }
         
    }

    public void Destroy()
    {
       
        this.gameObject.SetActive(false);
        CancelInvoke();
    }
}
