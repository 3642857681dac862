using UnityEngine;

/// <summary>
/// Lives of an enemy. At zero the kill is counted on the interface and the enemy goes inactive,
/// so that the spawn pool can enable it again with its full lives.
/// </summary>
public class EnemyHealt : MonoBehaviour
{

    [Space(5)]
    public int m_vidas;

    private int m_vidasMax;
    private GameObject m_interfaz;
    private InterfacePrincipal m_scriptInterfaz;

    private void Awake()
    {
        m_vidasMax = m_vidas;
        m_interfaz = GameObject.FindGameObjectWithTag("interfaz");
        m_scriptInterfaz = m_interfaz.GetComponent<InterfacePrincipal>();
    }

    private void OnEnable()
    {
        m_vidas = m_vidasMax;
    }

    public void Damage(int m_restar)
    {
        m_vidas -= m_restar;
        // Only an active enemy can die, so each death is counted once.
        if (m_vidas <= 0 && gameObject.activeSelf)
        {
            m_scriptInterfaz.SumaPuntos();
            m_scriptInterfaz.SumaVidas();
            m_scriptInterfaz.RestaurarSuministros();
            gameObject.SetActive(false);
        }
    }
}
