/*
 * Loads scenes by build index: Nivel1 through Nivel5 map to indices 2 through 6, so those scenes
 * must sit at those build positions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CargarNiveles : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void Nivel1()
    {
        
        SceneManager.LoadScene(2);
      
    }

    public void Nivel2()
    {
        SceneManager.LoadScene(3);
        
    }

    public void Nivel3()
    {
        SceneManager.LoadScene(4);
        
    }

    public void Nivel4()
    {
        SceneManager.LoadScene(5);
      
    }

    public void Nivel5()
    {
        SceneManager.LoadScene(6);
     

    }
}
