/*
 * Start reads the best score from PlayerPrefs, and the label is rewritten every frame. The public
 * button methods load build scene 0, reset the stored best score, or open external pages through
 * Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuInfo : MonoBehaviour
{
    [Space(5)]
    public Text m_textPuntosMax;

    private int m_puntosMaximos;



    void Start()
    {

        m_puntosMaximos = PlayerPrefs.GetInt("PrefsPuntosMax");

    }

    // Update is called once per frame
    void Update()
    {

        // Because the label is refreshed every frame, a call to ResetPuntosMaximos shows 0 on the
        // next frame without extra UI code.
        m_textPuntosMax.text = "Best Score : " + m_puntosMaximos.ToString();


    }


    public void MenuInicio()
    {
        SceneManager.LoadScene(0);
    }
    public void WebLorraRia()
    {

        Application.OpenURL("https://www.studio.example");
    }

    //Politica de privacidad
    public void PrivacyPolicy()
    {

        Application.OpenURL("https://www.studio.example/j/privacy");
    }

    public void MasJuegos()
    {

        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }

    public void ResetPuntosMaximos()
    {
        m_puntosMaximos = 0;
        // The zero is also saved under PrefsPuntosMax, so every scene that reads that key
        // afterwards sees the reset.
        PlayerPrefs.SetInt("PrefsPuntosMax", m_puntosMaximos);


    }

    public void PayCofeeMy()
    {

        Application.OpenURL("https://ko-fi.com/studio");
    }
    public void PuntuarPlayStore()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.studio.PumpkinsAlienShooter");
    }
}
