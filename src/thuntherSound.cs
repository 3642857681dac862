using UnityEngine;

/// <summary>
/// Plays this object's AudioSource on demand.
/// </summary>
public class thuntherSound : MonoBehaviour
{

    AudioSource m_audio;

    // Start is called before the first frame update
    void Start()
    {
        m_audio = GetComponent<AudioSource>();
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void SuondThunther()
    {

        m_audio.Play();
    }
}
