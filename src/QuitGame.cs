/*
 * Quits the application on any frame where Escape is held or Input.backButtonLeavesApp is true. It
 * also exposes button handlers that quit or load build scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class QuitGame : MonoBehaviour
{

 [Space(5), TextArea(2, 4)]
  public string Descripcion;
  
  

    // Start is called before the first frame update
    void Start()
    {
      
    }

  
    void Update()
    {

        if(Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();


        }

        if (Input.backButtonLeavesApp)
        {
            Application.Quit();


        }
    }

    public void Quit()
    {
        Application.Quit();
    }

  
   public void NivelInicio()
   {
        SceneManager.LoadScene(1);

   }
}
