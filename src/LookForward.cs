/*
 * Patrol helper that turns an object around by casting a line from sightStart to sightEnd against
 * the "Solid" layer each frame.
 */
using UnityEngine;

public class LookForward : MonoBehaviour {

	public Transform sightStart;
	public Transform sightEnd;
	private bool collision;
	public bool needsCollision = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		collision = Physics2D.Linecast(sightStart.position, sightEnd.position, 1 << LayerMask.NameToLayer("Solid"));
		Debug.DrawLine(sightStart.position, sightEnd.position, Color.green);
		// With needsCollision true, the object turns when it meets a wall; with false, it turns
		// when the ground ahead ends.
		if (collision == needsCollision)
		{
			// An x scale of exactly 0.08 becomes -0.08, and any other value becomes 0.08.
			transform.localScale = new Vector3((transform.localScale.x == 0.08f) ? -0.08f : 0.08f, 0.08f, 1);
		}
	}
}
