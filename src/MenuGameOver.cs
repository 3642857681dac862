/*
 * Start reads the best and last level scores from PlayerPrefs into the two labels. After 3 seconds
 * of accumulated frame time, every object in m_objects is activated. MenuPuntuacion zeroes
 * PrefsPuntosExtra and loads build scene 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MenuGameOver : MonoBehaviour
{

    public GameObject m_siAds;
    float m_cont;

    public GameObject[] m_objects;

    public int m_puntosTotales;
    public int m_puntosNivel;

    public Text m_textPuntosMax;
    public Text m_textPuntosLevel;



    void Start()
    {
        m_puntosTotales = PlayerPrefs.GetInt("PrefsPuntosMax");
        m_puntosNivel = PlayerPrefs.GetInt("PrefsPuntosLevel");
        m_textPuntosLevel.text = "SCORE: " + m_puntosNivel.ToString();
        m_textPuntosMax.text = "BEST SCORE: " + m_puntosTotales.ToString();
        m_cont = 0.0f;

    }

    // Update is called once per frame
    void Update()
    {

        m_cont += 1 * Time.deltaTime;

        if (m_cont >= 3)
        {
            // The clamp stops the counter at 3, but the SetActive(true) loop still repeats on
            // every later frame.
            m_cont = 3;

            foreach (var item in m_objects)
            {
                item.SetActive(true);
            }

        }



    }
    public void MenuPuntuacion()
    {
        PlayerPrefs.SetInt("PrefsPuntosExtra", 0);
        SceneManager.LoadScene(2);

    }

}
