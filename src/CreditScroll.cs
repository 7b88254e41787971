/*
 * Moves this object left at 0.5 units per second and sends it back to the origin once it passes x
 * = -30.
 */
using UnityEngine;

public class CreditScroll : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () { 
	
        Vector3 dir = new Vector3(-0.5f * Time.deltaTime, 0.0f, 0.0f);
        transform.position += dir;

        // Going from 0 to -30 at this speed takes 60 seconds for each loop.
        if (transform.position.x < -30)
        {
            Vector3 origin = new Vector3(0.0f, 0.0f, 0.0f);
            transform.position = origin;
        }

	}
}
