using UnityEngine;

public class LevelExit : MonoBehaviour 
{
	

	/// <summary>
	/// A contact with the Player finishes the level once the key has been found.
	/// </summary>
	void OnCollisionEnter2D( Collision2D target )
	{
	    if( target.gameObject.tag == "Player" && UIManager.bFoundKey )
        {
			UIManager.bFinishedLevel = true;
		}
	}
	

}
