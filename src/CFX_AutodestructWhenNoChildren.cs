/*
 * Destroys this object, checked every frame, once no child transforms remain.
 */
using UnityEngine;

public class CFX_AutodestructWhenNoChildren : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		if (transform.childCount == 0)
			GameObject.Destroy(gameObject);
	}
}
