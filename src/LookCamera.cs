/*
 * Turns this object every frame so its forward axis points at the object tagged MainCamera, which
 * is found once in Awake.
 */
using UnityEngine;

public class lookCamera : MonoBehaviour
{

    [Space(5), TextArea(2, 4)]
    public string Descripcion;

    GameObject m_camera;
    void Awake()
    {
        m_camera = GameObject.FindGameObjectWithTag("MainCamera");
    }
    // Update is called once per frame
    void Update()
    {
        transform.LookAt(m_camera.transform.position);
    }
}
