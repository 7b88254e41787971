/*
 * Moves the object every frame along a direction chosen once at Start, at speed units per second,
 * optionally adding gravity.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
				
				public Vector3 baseDir = Vector3.zero;
				private Vector3 dir;
				public Vector3 axis = Vector3.forward;
				
				public float speed = 30f;
				
				public bool gravity = false;
	
	
	
				// Use this for initialization
				void Start ()
				{
								dir = new Vector3 (Random.Range (0f, 360f), Random.Range (0f, 360f), Random.Range (0f, 360f)).normalized;
								
								// The component-wise scale keeps only the axes selected in axis.
								// With the default forward axis, only z survives before baseDir is
								// added.
								dir.Scale (axis);
								
								dir += baseDir;
				}
	
	
				// Update is called once per frame
				void Update ()
				{
								// Translate uses local space by default, so both the movement and
								// the gravity follow the object's own rotation.
								transform.Translate (dir * speed * Time.deltaTime);
								
								if (gravity)
												transform.Translate (Physics.gravity * Time.deltaTime);
				}
}
