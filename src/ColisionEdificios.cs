/*
 * Swaps this renderer to m_materials[1] while an edificios-tagged collider stays in its trigger,
 * and back to m_materials[0] on exit. Start overwrites slot 0 with the original shared material,
 * so the array needs two entries.
 */
using UnityEngine;



public class ColisionEdificios : MonoBehaviour {


    [Space(5)]
    [TextArea(2, 4)]
    public string Descripción;


    Renderer m_render;
    public Material[] m_materials;

	// Use this for initialization
	void Start () {
        m_render = GetComponent<Renderer>();
		m_materials[0] = m_render.sharedMaterial;
		
	}
    void OnTriggerStay(Collider other)
    {
        
        if (other.gameObject.tag == "edificios")
        {

            m_render.material = m_materials[1];
        }
    }
    void OnTriggerExit(Collider other)
    {
       
        if (other.gameObject.tag == "edificios")
        {

            m_render = GetComponent<Renderer>();
            m_render.material = m_materials[0];
        }
    }
}
