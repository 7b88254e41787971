using System;
using UnityEngine;
 
 
public static class Rigidbody2DExtension {
	public static void AddExplosionForce(this Rigidbody2D body, float explosionForce, Vector3 explosionPosition, float explosionRadius) {
		Debug.DrawLine(body.transform.position, explosionPosition, new Color(1f, 0f, 0f), 10f);
		
		var dir = (body.transform.position - explosionPosition);
		
		Vector2 vestDir =  new Vector2(dir.x, dir.y);
		vestDir.Normalize();
		
		float expFact =  1 - (dir.magnitude/explosionRadius);
		Vector2 b_pos =  new Vector2(vestDir.x * expFact, vestDir.y * expFact);
		Vector2 b_pos2 =  new Vector2(vestDir.x * explosionForce, vestDir.y * explosionForce);
		
		
		
		body.AddForce(b_pos2);
		body.AddTorque (250);
		
	}
}
