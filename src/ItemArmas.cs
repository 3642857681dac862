/*
 * When an object tagged Player enters the trigger, this calls the interface script's
 * MunicionPistola, MunicionFusil or MunicionEscopeta with 25. It then hides m_armaCaja, its own
 * renderer and collider, shows m_fxItem, plays its sound and deactivates itself two seconds later.
 * OnEnable restores the box, renderer and collider so the object can be reactivated.
 */
using UnityEngine;




public class ItemArmas : MonoBehaviour
{

    private GameObject m_player;
    private GameObject m_interfaz;
    private InterfacePrincipal m_scriptInterfaz;
    private AudioSource m_audio;
    private MeshRenderer m_renderer;
    private SphereCollider m_collider;

    public GameObject m_armaCaja;
    public GameObject m_fxItem;

    public bool m_itemPistola;
    public bool m_itemEscopeta;
    public bool m_itemFusil;

    public void OnEnable()
    {
        m_armaCaja.SetActive(true);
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
            // Only the first set flag, in the order m_itemPistola, m_itemFusil, m_itemEscopeta,
            // counts. With none set, nothing is called but the pickup still vanishes.
            if(m_itemPistola)
            {
                m_scriptInterfaz.MunicionPistola(25);
            }
            else
            if(m_itemFusil)
            {
                m_scriptInterfaz.MunicionFusil(25);
            }
            else
            if(m_itemEscopeta)
            {
                m_scriptInterfaz.MunicionEscopeta(25);
            }
            m_armaCaja.SetActive(false);
            m_fxItem.SetActive(true);
            m_collider.enabled = false;
            m_renderer.enabled = false;
            m_audio.Play();
            // Invoke by name calls this class's Destroy below, which deactivates the object rather
            // than destroying it.
            Invoke("Destroy", 2.0f);
        }

    }

    public void Destroy()
    {
       
        this.gameObject.SetActive(false);
        CancelInvoke();
    }
}
