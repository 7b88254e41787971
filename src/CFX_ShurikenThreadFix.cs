/*
 * On enable, stops emission on every particle system here and in the children. After one frame, it
 * turns emission back on and restarts them all with Play(true).
 */
using UnityEngine;
using System.Collections;


public class CFX_ShurikenThreadFix : MonoBehaviour
{
	private ParticleSystem[] systems;
		
	void OnEnable ()
	{
		systems = GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem ps in systems) { ps.enableEmission = false; }
		StartCoroutine ("WaitFrame");
	}
	
	IEnumerator WaitFrame ()
	{
		yield return null;
		foreach (ParticleSystem ps in systems) {
			ps.enableEmission = true;
			ps.Play(true);
		}
	}
}
