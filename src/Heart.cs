/*
 * Collecting this item adds one life to UIManager's shared life count.
 */
using UnityEngine;

public class Heart : Collectable {

	public int itemID = 3;
	#region implemented abstract members of Collectable
	protected override void OnCollect (GameObject target)
	{
			UIManager.myLifes ++;
	}
	#endregion
}
