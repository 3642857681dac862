using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts loading scene 1 in the background as soon as this scene starts.
/// </summary>
public class TransicionCarga : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        SceneManager.LoadSceneAsync(1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
