/*
 * Drifts the credits text slowly upward and lets the player drag it up or down with a touch or the
 * mouse. After release, the last drag distance keeps pushing the text and fades to zero. The
 * height stays between -2 and 5 because the text resets to -2 at either limit.
 */
using UnityEngine;

public class CreditScrollText : MonoBehaviour {
	private float lastPositionY;
	Vector3 currentPosition;
	private float delta = 0;
	private float currStrength = 0.0f;
	private float maxStrength = 0.0f;
	private float recoveryRate = 1.0f;
	// Use this for initialization
	void Start () {
		currentPosition = new Vector3(0.0f, 0.0f, 0.0f);
	}
	
	// Update is called once per frame
	void Update () { 
		// After a release, currStrength moves toward zero at one unit per second, so a drag of 2
		// units fades out over 2 seconds.
		currStrength = Mathf.MoveTowards(currStrength, maxStrength, (recoveryRate * Time.deltaTime));
		if(Input.GetMouseButtonDown(0)){
			Vector3 nextPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
			lastPositionY = nextPosition.y;
			currentPosition = transform.position;
			delta = 0;
		}else if(Input.GetMouseButton(0)){
			Vector3 nextPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
			// The delta is measured from the point where the press began, not from the last frame,
			// so the text follows the total drag.
			delta = lastPositionY - nextPosition.y;
			Vector3 origin = new Vector3(0.5f, currentPosition.y-delta, -25);
			transform.position = origin;
		}else if(Input.GetMouseButtonUp(0)){
			lastPositionY = 0;
			currStrength = delta;
			currentPosition = transform.position;
		}
		if(currStrength != 0){
			// A positive delta means the finger moved down, so the text keeps moving down by
			// delta/100 each frame, whatever the frame time.
			Vector3 dir = new Vector3(0.0f, -currStrength/100.0f, 0.0f);
			transform.position += dir;
		}

		Vector3 dir2 = new Vector3(0.0f, (0.25f * Time.deltaTime), 0.0f);
		transform.position += dir2;

		if(transform.position.y > 5){
			Vector3 origin = new Vector3(0.5f, -2f, -25);
			transform.position = origin;
		}
		if(transform.position.y < -2){
			Vector3 origin = new Vector3(0.5f, -2f, -25);
			transform.position = origin;
		}
	}
}
