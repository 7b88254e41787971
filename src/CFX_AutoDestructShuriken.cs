/*
 * Removes a finished particle effect. Every half second, it checks whether the system or any of
 * its children is still alive.
 */
using UnityEngine;
using System.Collections;


[RequireComponent (typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	
	public bool OnlyDeactivate;
	
	void OnEnable ()
	{
		StartCoroutine ("CheckIfAlive");
	}
	
	IEnumerator CheckIfAlive ()
	{
		while(true) {
			yield return new WaitForSeconds (0.5f);
			if (!particleSystem.IsAlive(true)) {
				// With OnlyDeactivate set, the object is only disabled, so it can be reused.
				// Enabling it again restarts the check through OnEnable.
				if (OnlyDeactivate) { gameObject.SetActive(false); }
				else { GameObject.Destroy(gameObject);}
				break;
			}
		}
	}
}
