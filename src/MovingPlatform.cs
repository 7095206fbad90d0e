/*
 * Moves a platform back and forth between start and end markers each physics step, and carries the
 * player while they touch it. Start picks the axis. The platform moves horizontally only when both
 * markers share a Y value, and vertically only when they share an X value. Direction flips past
 * either marker or on hitting an object tagged Solid.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour {

	[SerializeField]
	private float movingSpeedx= 0;
	[SerializeField]
	private float movingSpeedy= 0;

	public GameObject platform;
	public GameObject start;
	public GameObject end;
	private GameObject player;
	private bool horiz_movement;
	private bool verti_movement;





	public GameObject objectOnPlatform;
	private int myXdirection=1;
	private int myYdirection=1;

	void Start () {
		player = GameObject.Find ("Player");
		if (end.transform.position.y != start.transform.position.y) {
			horiz_movement=false;
		}
		else 
		{horiz_movement=true;}

		if (end.transform.position.x != start.transform.position.x) {
			verti_movement=false;		
		}
		else 
		{verti_movement=true;}

// Translate is relative, so this shifts the platform by the start marker's Z along its own axes.
platform.transform.Translate (0,0, start.transform.position.z);




		if (objectOnPlatform) {
						objectOnPlatform.transform.parent = platform.transform;
				}
	}

	void FixedUpdate () {
		if (end.transform.position.x < platform.transform.position.x) {
			myXdirection=-1;		
		} else if (start.transform.position.x > platform.transform.position.x) {
			myXdirection=1;		
		}


		if (end.transform.position.y < platform.transform.position.y) {
			myYdirection=-1;		
		} else if (start.transform.position.y > platform.transform.position.y) {
			myYdirection=1;		
		}




		if (horiz_movement) {
						platform.transform.Translate (Vector2.right * movingSpeedx * Time.deltaTime * myXdirection);	
				}

		if (verti_movement) {
			platform.transform.Translate (Vector2.up * movingSpeedy * Time.deltaTime * myYdirection);	
		}

	
	}



	/// <summary>
	/// Parenting the player to the platform makes the player ride along with it. OnCollisionExit2D
	/// clears the parent again.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll) {
		print ("COLLITED");
		if (coll.gameObject.tag=="Player") {
						MakeChild ();
		}

		if (coll.gameObject.tag == "Solid") {
			myYdirection =-myYdirection;
			myXdirection=-myXdirection;
		}
	}

	void OnCollisionExit2D(Collision2D coll) {
		if (coll.gameObject.tag == "Player") {
			ReleaseChild();
		}
	}




	void MakeChild(){
		player.transform.parent = platform.transform;
	}

	void ReleaseChild(){
		player.transform.parent = null;
	}
}
