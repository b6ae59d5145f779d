/*
 * Counts down effectDuration seconds each time the object is enabled. It then stops the particle
 * system and its children, and disables any CFX_Demo_Translate on the same object.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour {
	public float effectDuration = 2.5f;
	
	private float effectTimer;
	
	void OnEnable () {
		effectTimer = effectDuration;
	}
	
	void Update () {
		if(effectTimer > 0){
			effectTimer -= Time.deltaTime;
			
			if(effectTimer <= 0){
				GetComponent<ParticleSystem>().Stop(true);
				CFX_Demo_Translate cfxT = gameObject.GetComponent<CFX_Demo_Translate>();
				if(cfxT != null){
					cfxT.enabled = false;
				}
			}
		}
	}
}
