using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Splash screen; loads MenuInicio once eight seconds have passed.
/// </summary>
public class PresentacionCargar : MonoBehaviour
{
    public float m_timer;
    // Start is called before the first frame update
    void Start()
    {

      
    }

    // Update is called once per frame
    void Update()
    {
        m_timer += Time.deltaTime;
        // Keeps calling LoadScene each frame until the scene changes.
        if (m_timer > 8)
        {
            SceneManager.LoadScene("MenuInicio");
        }

     
    }
}
