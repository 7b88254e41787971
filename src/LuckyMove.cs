/*
 * Copies GameGlobal.AnimLucky into this object's Animator parameter Anim2 every frame; Start and
 * endanim set it to 0.
 */
using UnityEngine;

public class LuckyMove : MonoBehaviour {
	private Animator animator;
	
	void Start () {
	 animator = GetComponent<Animator >();
	 animator.SetInteger("Anim2", 0);	 
	}
	
	void endanim () {
	 animator = GetComponent<Animator >();
	 animator.SetInteger("Anim2", 0);	 
	}
	
	void Update () {
	 animator.SetInteger("Anim2", GameGlobal.AnimLucky);
	}
}
