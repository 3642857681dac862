/*
 * Each enable restarts a countdown of effectDuration seconds. When it reaches zero, it stops the
 * particle system and its children once and disables any CFX_Demo_Translate on this object.
 */
using UnityEngine;
using UnityEngine.Rendering;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour {
	// A simple script to auto-stop looped effect.

	public float effectDuration = 2.5f;

	float d = 0;
	
	void OnEnable () {
		d = effectDuration;
	}
	
	void Update () {
		if (d > 0)
		{
			d -= Time.deltaTime;
			
			if (d <= 0)
			{
				GetComponent<ParticleSystem>().Stop(true);

				CFX_Demo_Translate obj = gameObject.GetComponent<CFX_Demo_Translate>();

				if (obj != null) 
				{
					obj.enabled = false;
				}
			}
		}
	}
}
