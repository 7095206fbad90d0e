/*
 * Sends the player back to the "stages" scene with both level pointers reset to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndScript : MonoBehaviour {

	public void GoToMap(){
		GlobalData.gotoLevel = 1;
		GlobalData.curLevel = 1;
		Application.LoadLevel ("stages");
	}

}
