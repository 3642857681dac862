using UnityEngine;

public class BajarRejasManual : MonoBehaviour {

    Animator anim;
	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {

        // GetKey is true on every frame the key is held, so the trigger is set again each frame.
        if (Input.GetKey(KeyCode.Space))
        {
            anim.SetTrigger("OpenRejas");

       }
    }
}
