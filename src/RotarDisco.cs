using UnityEngine;

/// <summary>
/// Spins at per-axis degrees per second; Time.deltaTime keeps the rate independent of frame rate.
/// </summary>
public class RotarDisco : MonoBehaviour
{

    public float m_speedX;
    public float m_speedY;
    public float m_speedZ;
    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(m_speedX * Time.deltaTime,
                         m_speedY * Time.deltaTime,
                         m_speedZ * Time.deltaTime);
    }
}
