/*
 * Damages the player for as long as a Player-tagged collider stays in this trigger. On every
 * physics step it asks the interface to subtract m_vidas lives and starts the player's damage
 * animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttackAtraviesaPlayer : MonoBehaviour {

    [Space(5)]
    [TextArea(2, 4)]
    public string Descripcion = "este objeto se activa atraves de la animacion ,el daño al Player activa todos sus aciones ,fx,anim,sonidos,variables";



    [Space(5)]
	public int m_vidas;

    GameObject m_interfaz;
    GameObject m_player;

	// Use this for initialization
	void Start () {
		// The integer Range excludes its upper bound, so damage is 1 or 2. It is rolled once per
		// instance and overwrites the inspector value.
		m_vidas = Random.Range(1,3);
        m_player = GameObject.FindGameObjectWithTag("Player");
        m_interfaz = GameObject.FindGameObjectWithTag("interfaz");
        
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnTriggerStay(Collider other)
    {
      
        if(other.gameObject.tag == "Player")
        {
            m_interfaz.GetComponent<InterfacePrincipal>().RestarVidas(m_vidas);
            m_player.GetComponent<PlayerHealt>().AnimDamagePlayerOn();


        }
    }
}
