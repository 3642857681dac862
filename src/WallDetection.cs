/*
 * Each frame casts two forward rays of length m_distanciaRay and sets m_myJoystick.followOffset.
 * An m_layer hit on an edificios-tagged object gives (0,6,-1), and an m_layerIgnorarRay hit on
 * anything else gives (0,6,-8). The second cast runs last, so the far value wins when both apply.
 */
using UnityEngine;
using UnityEngine.UI;

public class WallDetection : MonoBehaviour
{


 [Space(5), TextArea(2, 4)]
 public string Descripcion;
 public ETCJoystick m_myJoystick;
 public LayerMask m_layer;
 public LayerMask m_layerIgnorarRay;
 public float m_distanciaRay;

    public bool m_ray1;
    public bool m_ray2;



    private void Awake()
    {

              
    }

    // Update is called once per frame
    void Update()
    {

        DetectionEdificiosON();
        DetectionEdificiosOff();



    }
    public void DetectionEdificiosON()
    {
        RaycastHit hit;
        // TransformDirection turns local forward into world space, so the rays follow this
        // object's rotation.
        Vector3 fowar = transform.TransformDirection(Vector3.forward);

        if (Physics.Raycast(transform.position, fowar, out hit, m_distanciaRay, m_layer))
        {

            // m_ray1 and m_ray2 record which cast hit last. When nothing is hit, neither method
            // changes them or the offset.
            m_ray1 = true;
            m_ray2 = false;
            GameObject impact = hit.transform.gameObject;
            Debug.Log(hit.transform.gameObject.tag);
            if (impact == null)
            {
                return;
            }

            if (impact.tag == "edificios" & m_ray1)
            {
                m_myJoystick.followOffset = new Vector3(0, 6, -1);

            }

        }


    }

    public void DetectionEdificiosOff()
    {
        RaycastHit hit;
        Vector3 fowar = transform.TransformDirection(Vector3.forward);

        if (Physics.Raycast(transform.position, fowar, out hit, m_distanciaRay, m_layerIgnorarRay))
        {

            m_ray1 = false;
            m_ray2 = true;
            GameObject impact = hit.transform.gameObject;
            Debug.Log(hit.transform.gameObject.tag);
            if (impact == null)
            {
                return;
            }

            if (impact.tag != "edificios" & m_ray2)
            {

                m_myJoystick.followOffset = new Vector3(0, 6, -8);

            }

        }
    }
}
