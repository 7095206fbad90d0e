/*
 * Moves the map background image to the target's vertical position whenever
 * GlobalData.bSetMapBackgroundImage is set. It clears the flag, so each request runs once.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapCameraFollow : MonoBehaviour 	
{

		public GameObject target;
		public GameObject imgBackground;

		public float floatCamera=5f;

		private	Transform _targetTransform;
		private Transform _imgBackgroundTransform;

		/// <summary>
		/// The background transform is cached here and again in Start. The target is cached only in
		/// Start, which Unity runs before the first Update.
		/// </summary>
		void Awake()
		{
				_imgBackgroundTransform = imgBackground.transform;		
		}


		void Start()
		{
				_targetTransform = target.transform;
				_imgBackgroundTransform = imgBackground.transform;
				
		
		}
		
		// Update is called once per frame
		void Update () 	
		{
			if (GlobalData.bSetMapBackgroundImage)
				SetBackgroundImagePosition ();




			
		}



	
/// <summary>
/// Only the Y value changes; the background keeps its X and Z.
/// </summary>
void SetBackgroundImagePosition() {
		GlobalData.bSetMapBackgroundImage = false;

	Debug.Log ("SetBackgroundImagePosition");
	float newMapBackgroudYPosition=_targetTransform.position.y;
	Debug.Log ("newMapBackgroudYPosition: "+ newMapBackgroudYPosition);
	_imgBackgroundTransform.position = new Vector3 (_imgBackgroundTransform.position.x,newMapBackgroudYPosition, _imgBackgroundTransform.position.z);

}
}
