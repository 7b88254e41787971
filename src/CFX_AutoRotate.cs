/*
 * Rotates the object by rotation degrees per second, in local or world space as space selects.
 */
using UnityEngine;

public class CFX_AutoRotate : MonoBehaviour
{
				public Space space = Space.Self;
				public Vector3 rotation;
	
				// Update is called once per frame
				void Update ()
				{
								transform.Rotate (rotation * Time.deltaTime, space);
				}
}
