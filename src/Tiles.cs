/*
 * Stops player movement when the player touches this tile.
 */
using UnityEngine;

public class Tiles : MonoBehaviour 
{
	

	void OnCollisionEnter2D( Collision2D target )
	{
	    if( target.gameObject.tag == "Player" )
        {
			ManagePlayer.canMove = false;
		}
	}
	

}
