using UnityEngine;

public class BuscarPlayer : MonoBehaviour {

    public float m_speed;
    public Vector3 m_vector;
    public float m_rot;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // m_speed is read as degrees per second about the local Y axis.
        transform.Rotate(0, m_speed * Time.deltaTime, 0);


    }
}
