/*
 * Moves this object left at 0.5 units per second and puts it back at x = 30 once it passes zero.
 */
using UnityEngine;

public class CreditScroll2 : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () { 
	
        Vector3 dir = new Vector3(-0.5f * Time.deltaTime, 0.0f, 0.0f);
        transform.position += dir;

        // Going from 30 to 0 at this speed takes 60 seconds, the same period as CreditScroll.
        if (transform.position.x < 0)
        {
            Vector3 origin = new Vector3(30.0f, 0.0f, 0.0f);
            transform.position = origin;
        }

	}
}
