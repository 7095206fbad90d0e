/*
 * Drives the stage selection screen. Stage two unlocks once stage one's last passed level reaches
 * its total level count. Every frame, the lock image and the button fade follow
 * GlobalData.bStage2locked. goToStage2 loads the second map only while the local copy of the lock
 * is false.
 */
using UnityEngine;
using UnityEngine.UI;

public class StagesScript : MonoBehaviour {

	public GameObject stage2Lock;
	public Button btnStage2;
	private bool bStage2Locked=true;

	// Use this for initialization
	void Start () {
		Debug.Log("GlobalData.getLastPassedLevel: "+ GlobalData.getLastPassedLevel().ToString());
		if (GlobalData.getLastPassedLevel()>=GlobalData.totalLevelsNumber &&   GlobalData.bStage2locked){
			Debug.Log("Changed globaldata.bstage2locked ");
			GlobalData.bStage2locked=false;
		}
		if (GlobalData.bStage2locked) {
			stage2Lock.transform.localScale= new Vector3(1, 1, 1);
			// A duration of 0 applies the alpha at once: 0.6 dims a locked button and 1 shows it
			// fully.
			btnStage2.targetGraphic.CrossFadeAlpha(0.6f, 0, false);
			bStage2Locked=true;
		} else {
			stage2Lock.transform.localScale= new Vector3(0, 0, 0);
			btnStage2.targetGraphic.CrossFadeAlpha(1, 0, false);
			bStage2Locked=false;
		}
	}


	/// <summary>
	/// Locks stage two again and clears all of its saved progress.
	/// </summary>
	private void resetStage2(){
		GlobalData.bStage2locked = true;
		GlobalData2.resetAllLeevels_stage2();
	}

	// Update is called once per frame
	void Update () {
		if (GlobalData.bStage2locked) {
			stage2Lock.transform.localScale= new Vector3(1, 1, 1);
			btnStage2.targetGraphic.CrossFadeAlpha(0.6f, 0, false);
			bStage2Locked=true;
		}else {
			stage2Lock.transform.localScale= new Vector3(0, 0, 0);
			btnStage2.targetGraphic.CrossFadeAlpha(1, 0, false);
			bStage2Locked=false;
		}

	}


	public void goToMap(){
		GlobalData.currentstage = 1;
		Application.LoadLevel ("testmap");
	}
	public void goToStage2(){
		if (!bStage2Locked) {
						GlobalData.currentstage = 2;
						Application.LoadLevel ("testmap2");
				}
	}
}
