/*
 * Collecting this key sets the door Animator's collectedKey integer to the item ID and flags the
 * key as found. Awake needs myDoor to be assigned.
 */
using UnityEngine;

public class Key : Collectable {
		public GameObject myDoor; // the door that will be removed
		public int itemID = 1;
		private Animator _animator;

			#region implemented abstract members of Collectable

		private void Awake()
		{
				_animator = myDoor.GetComponent<Animator> ();
		}


		protected override void OnCollect (GameObject target)
		{
				_animator.SetInteger("collectedKey",itemID);
				UIManager.bFoundKey = true;
		}
			#endregion
		

}
