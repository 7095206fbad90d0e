using UnityEngine;

public class MoveForward : MonoBehaviour {

	public float speed = 0.5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The sign of scale x sets direction. At x = 0.08 and speed 0.5, velocity is 0.04.
		GetComponent<Rigidbody2D>().velocity = new Vector2(transform.localScale.x,0)*speed;
	}
}
