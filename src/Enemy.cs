/*
 * Enemy whose Animator parameter "destroyed" set to 1 plays its smoke effect.
 */
using UnityEngine;


public class Enemy : MonoBehaviour  {

	Animator animator;
	public string targetTag = "Fireball";

	void Start () {
		// animator stays null until Start, so showSmokeEffect must not run earlier.
		animator = GetComponent<Animator>();
	

	}

	void showSmokeEffect()
	{
		animator.SetInteger("destroyed",1);
	}
	
	void OnDestroy()
	{
		Destroy(gameObject);
	}
	
}
