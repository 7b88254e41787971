/*
 * Exposes an explosion force and radius as inspector fields; its per-frame methods have empty
 * bodies.
 */
using UnityEngine;
// класс взрывов
public class InGameExplosion : MonoBehaviour {
	
	public float ExplosionForce;
	public float ExplosionRadius;
		
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
				
	}
}
