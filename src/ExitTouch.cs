/*
 * Clicks are told apart by object name: exit moves the camera to the prompt, yes quits, no
 * returns.
 */
using UnityEngine;

public class ExitTouch : MonoBehaviour {
	
	public GameObject UseCamera;
	public Animator AnimatorCamera;
	
	void Start () {
	}
	
	void OnMouseDown() {
		
		if (name == "Bouton_Exit") {
			// Stays off until the no branch turns it back on.
			AnimatorCamera.enabled = false;
			UseCamera.transform.position = new Vector3 (0.32f, 6.179976f,  -15.68f);
		}
			
		if (name == "Bouton_yes") {
			Application.Quit();
		}	
				 
		if (name == "Bouton_no") {
			AnimatorCamera.enabled = true;
			UseCamera.transform.position = new Vector3 (0.32f, -0.74f, -15.68f);
		}
	}
}
