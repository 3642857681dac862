using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuEvents : MonoBehaviour
{
    int m_puntuacionMax;
    // Start is called before the first frame update
    void Start()
    {
        m_puntuacionMax = PlayerPrefs.GetInt("PrefsPuntosMax");    
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Clears the saved best score; the key is shared with the other menus.
    /// </summary>
    public void ResetPuntosMax()
    {
        m_puntuacionMax = 0;
        PlayerPrefs.SetInt("PrefsPuntosMax", m_puntuacionMax);
     
    }

 

}
