/*
 * Pushes a Rigidbody2D straight away from a point with force explosionForce whatever the distance,
 * adds a fixed torque of 250, and draws a red debug line.
 */
using UnityEngine;
 
 
public static class Rigidbody2DExtension {
	public static void AddExplosionForce(this Rigidbody2D body, float explosionForce, Vector3 explosionPosition, float explosionRadius) {
		Debug.DrawLine(body.transform.position, explosionPosition, new Color(1f, 0f, 0f), 10f);
		
		var offset = (body.transform.position - explosionPosition);
		
		Vector2 direction =  new Vector2(offset.x, offset.y);
		// A body exactly at the point gives a zero offset, which stays zero after Normalize, so
		// only the torque applies.
		direction.Normalize();
		
		Vector2 force =  new Vector2(direction.x * explosionForce, direction.y * explosionForce);
		
		
		
		body.AddForce(force);
		body.AddTorque (250);
		
	}
}
