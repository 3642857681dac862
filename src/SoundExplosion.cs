using UnityEngine;

/// <summary>
/// Plays the explosion clip once when the object starts; needs an AudioSource on the same object.
/// </summary>
public class SoundExplosion : MonoBehaviour
{
    private AudioSource m_audio;

    [Space(5)]
    public AudioClip m_audioExplosion;

    // Start is called before the first frame update
    void Start()
    {
        m_audio = GetComponent<AudioSource>();

        if (gameObject != null)
        {
            m_audio.clip = m_audioExplosion;
            m_audio.PlayOneShot(m_audioExplosion, 1.0f);

        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
