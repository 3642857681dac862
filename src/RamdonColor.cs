using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gives the logo a random color every 50 frames, so the pace follows the frame rate.
/// </summary>
public class RamdonColor : MonoBehaviour
{

    public Image m_logo;
    int m_cont;

    // Start is called before the first frame update
    void Start()
    {
        
    
    }

    // Update is called once per frame
    void Update()
    {
        m_cont += 1;
        if (m_cont >= 50)
        {
            m_cont = 0;
            m_logo.color = Random.ColorHSV();
        }
      
      
    }
}
