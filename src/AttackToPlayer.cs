/*
 * Subtracts m_vidas lives through the interface and starts the player's damage animation each time
 * a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class AttackToPlayer : MonoBehaviour
{
    [Space(5)]
    [TextArea(2, 4)]
    public string Descripcion = "este objeto se activa atraves de la animacion ,el daño al Player activa todos sus aciones ,fx,anim,sonidos,variables";

    [Space(5)]
    public int m_vidas =1;

    GameObject m_targetCamera;
    GameObject m_interfaz;
    GameObject m_player;
    InterfacePrincipal m_scriptInterfazPrincipal;
    PlayerHealt m_scriptPlayerHealt;
    HitCamera m_scripHitCamera;


	// Use this for initialization
	void Awake () {
        // The Player- and interfaz-tagged objects must exist at Awake, since the trigger handler
        // uses these cached components directly.
        m_player = GameObject.FindGameObjectWithTag("Player");
        m_interfaz = GameObject.FindGameObjectWithTag("interfaz");
        m_scriptInterfazPrincipal = m_interfaz.GetComponent<InterfacePrincipal>();
        m_scriptPlayerHealt = m_player.GetComponent<PlayerHealt>();
      

	}
    /// <summary>
    /// Runs on entry only, unlike the stay-based AttackAtraviesaPlayer, so a long overlap costs a
    /// single hit.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            m_scriptInterfazPrincipal.RestarVidas(m_vidas);
            m_scriptPlayerHealt.AnimDamagePlayerOn();
           
        }
    }

}
