/*
 * Clicking the object named Anim_Shadow switches its animator to state 1 and mirrors that state
 * into GameGlobal.AnimLucky; the camera shakes only when AnimLucky was 0. ReturnShadow sets both
 * back to 0.
 */
using ThinksquirrelSoftware.Utilities;
using UnityEngine;

public class TouchShadow : MonoBehaviour
{
	private Animator animator;

	private void Start()
	{
		this.animator = GetComponent<Animator>();
		this.animator.SetInteger("Anim", 0);
		GameGlobal.AnimLucky = 0;
	}

	private void OnMouseEnter()
	{
	}

	private void OnMouseExit()
	{
	}

	private void ReturnShadow()
	{
		this.animator.SetInteger("Anim", 0);
		GameGlobal.AnimLucky = this.animator.GetInteger("Anim");
	}

	private void Update()
	{
	}

	private void OnMouseDown()
	{
		if (this.animator.GetInteger("Anim") == 0 && name == "Anim_Shadow")
		{
			if (GameGlobal.AnimLucky == 0)
			{
				CameraShake.Shake();
			}
			this.animator.SetInteger("Anim", 1);
			GameGlobal.AnimLucky = this.animator.GetInteger("Anim");
		}
	}
}
