/*
 * Orbits a camera around a target point with the left and right arrows and moves it along its own
 * view axis with up and down, while showing an on-screen hint.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour
{
	public GameObject camera;

	private Transform cameraTransform;

	public GameObject target;

	private Vector3 targetPosition;

	public float speed;

	private void Start()
	{
		this.cameraTransform = this.camera.transform;
		// Captured once, so the orbit centre ignores any later movement of the target.
		this.targetPosition = this.target.transform.position;
		this.cameraTransform.LookAt(this.target.transform);
	}

	private void Update()
	{
		if (Input.GetKey(KeyCode.LeftArrow))
		{
			this.cameraTransform.RotateAround(this.targetPosition, Vector3.up, this.speed * Time.deltaTime);
		}
		if (Input.GetKey(KeyCode.RightArrow))
		{
			this.cameraTransform.RotateAround(this.targetPosition, Vector3.up, -this.speed * Time.deltaTime);
		}
		if (Input.GetKey(KeyCode.UpArrow))
		{
			// Moves three units per second, independent of speed.
			this.cameraTransform.Translate(Vector3.forward * Time.deltaTime * 3f, Space.Self);
		}
		if (Input.GetKey(KeyCode.DownArrow))
		{
			this.cameraTransform.Translate(Vector3.back * Time.deltaTime * 3f, Space.Self);
		}
	}

	private void OnGUI()
	{
		// Subtraction binds tighter than >>, so this centres the 300-wide label at (width - 300) /
		// 2.
		GUI.Label(new Rect(Screen.width - 300 >> 1, Screen.height - 100, 300f, 100f), "Use the arrow keys to move the camera");
	}
}
