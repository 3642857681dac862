/*
 * Start reads PrefsPuntosMax and PrefsPuntosLevel from PlayerPrefs and writes them into the
 * best-score and level-score labels. The two button methods load build scene 0 or build scene 4.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuPuntuacion : MonoBehaviour
{

    InterfacePrincipal m_script;
    public int m_puntosNivel;
    public int m_puntosTotales;
    public int m_vidasMenuGame;
    public float m_tiempoMax;
    public int m_imageeffects;

    [Space(5)] public Text m_textTimemax;
    [Space(5)] public Text m_textPuntosMax;
    [Space(5)] public Text m_textPuntosLevel;
    [Space(5)] public Text m_textImagenEffectsOn;

    public int m_activarfx = 1;


    void Start()
    {

        // GetInt returns 0 for a key never saved, so a first run shows a score of 0.
        m_puntosTotales = PlayerPrefs.GetInt("PrefsPuntosMax");

        m_puntosNivel = PlayerPrefs.GetInt("PrefsPuntosLevel");

        m_textPuntosLevel.text = "SCORE: " + m_puntosNivel.ToString();

        m_textPuntosMax.text = "BEST SCORE: " + m_puntosTotales.ToString();

    }

    public void MenuInicio()
    {
        SceneManager.LoadScene(0);
    }
    public void Loading()
    {
        SceneManager.LoadScene(4);

    }



}
