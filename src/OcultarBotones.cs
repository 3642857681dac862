/*
 * While this object is enabled, the fire and move buttons are hidden. Disabling it shows them
 * again, so the object's active state mirrors their hidden state.
 */
using UnityEngine;

public class OcultarBotones : MonoBehaviour
{

    [Space(5), TextArea(2, 4)]
    public string Descripcion;

    [Space(5), Header("Boton de disparo Player")]
    public GameObject m_botonDisparo;

    [Space(5), Header("Boton de mover Player")]
    public GameObject m_botonMovimiento;


    private void OnEnable()
    {
        m_botonDisparo.SetActive(false);
        m_botonMovimiento.SetActive(false);
    }
    private void OnDisable()
    {
        m_botonDisparo.SetActive(true);
        m_botonMovimiento.SetActive(true);
    }
}
