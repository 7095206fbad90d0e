/*
 * Makes the camera track the target's x and y every frame while keeping its own z depth.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public GameObject target;
	Transform _targetTransform; 
	public float floatCamera = 5.0f;

	void Awake () {

	}

	void Start()
	{
		// The target must be assigned before Start runs, because only its transform is cached
		// here.
		_targetTransform = target.transform;

	}

	void Update () {

		GetComponent<Camera>().transform.position  =new Vector3(_targetTransform.position.x,_targetTransform.position.y,GetComponent<Camera>().transform.position.z);
	

	}
}
