/*
 * Start zeroes PrefsPuntosExtra in PlayerPrefs. The public methods quit the application, load
 * build scene 4 or 3, or open external store and donation pages.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class MenuInicio : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("PrefsPuntosExtra", 0);

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SalirJuego()
    {
        // Application.Quit does nothing while running inside the Unity Editor.
        Application.Quit();
    }
    public void StartGame()
    {

        SceneManager.LoadScene(4);

    }




    public void PuntuarPlayStore()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.studio.AnikilavsAlienPumpkins");
    }

    public void MenuInfo()
    {

        SceneManager.LoadScene(3);
    }



    public void MasJuegos()
    {

        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }

    public void PayCofeeMy()
    {

        Application.OpenURL("https://ko-fi.com/studio");
    }

}
