/*
 * Collecting a ring runs the base collect behaviour, then adds one to UIManager's ring count.
 */
using UnityEngine;

public class Ring : Collectable {

	public int itemID = 2;
	// Use this for initialization
	void Awake () {
		
	}

	#region implemented abstract members of Collectable

	protected override void OnCollect (GameObject target)
	{
		base.OnCollect (target);
		UIManager.myRings ++;
	}

	#endregion


}
