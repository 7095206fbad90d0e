/*
 * Drives the in-level HUD and the end-of-level panel. Update copies the static ring, fireball and
 * life counters into text fields each frame, and once other code sets the static bPlayerIsDead or
 * bFinishedLevel flag it opens the end panel with buttons that fit the outcome. Start clears those
 * flags and requests an interstitial ad, which Update may show once per scene, and OnDestroy
 * releases it. The public button handlers reload the level, open the shop scene, show the ad, or
 * save progress in GlobalData or GlobalData2 and load the next map, moving to the next stage after
 * its last level.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;


public class UIManager : MonoBehaviour {

	private BannerView bannerView;
	private InterstitialAd interstitial;
	/// <summary>
	/// Limits the end-of-level ad to one show attempt per scene; if the ad has not loaded at that
	/// moment, no later attempt is made.
	/// </summary>
	private bool bAdTried;

	public Text txtRing;
	public Text txtFireBall;
	public Text txtLifes;
	/// <summary>
	/// These are static so gameplay scripts can change them without a reference; only myRings has
	/// an initializer, and nothing here resets them between scenes.
	/// </summary>
	public static int myRings = 0;
	public static int myFireBalls;
	public static int myLifes;
	public static bool bPlayerIsDead;
	public static bool bFinishedLevel;
	public static bool bFoundKey;

	public GameObject levelEndPanel;
	public Text txtEnd;
	public Text txtLevel;
	public Text txtLevelSum;
	public Button btnRestart;
	public Button btnGoToNextLevel;
	public Button btnGoToShop;
	public Button btnShowAds;
	public Text txt_ring_end_img;

	void Awake () {
		txtRing.text = "0";
		txtFireBall.text = "0";
		txtLifes.text = "0";
		txtLevelSum.text = string.Empty;
	}

	/// <summary>
	/// The static flags survive scene loads, so they are cleared here; without this a restarted
	/// level would open the end panel at once.
	/// </summary>
	void Start () {
		levelEndPanel.SetActive (false);
		bPlayerIsDead = false;
		bFoundKey = false;
		txtEnd.text = string.Empty;
		bFinishedLevel = false;
		txtLevel.text = string.Empty;
		if (GlobalData.currentstage == 1) {
			txtLevelSum.text = "Level: " + GlobalData.curLevel;
		} else if (GlobalData.currentstage == 2) {
			// Stage 2 levels are numbered after stage 1, so curLevel_stage2 = 3 shows "Level: 18".
			txtLevelSum.text = "Level: " + (GlobalData2.curLevel_stage2 + 15);
		}

		// Create an interstitial.
		bAdTried = false;
		interstitial = new InterstitialAd (android_adInterstitialUnitId);
		// Load an interstitial ad.
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);


	} // void Start ()

	void OnDestroy () {
		// Releases the interstitial created in Start, so Start must have run first or interstitial
		// is still null.
		interstitial.Destroy ();
	}

	private string android_adInterstitialUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	private string android_adBannerViewUnitId = "YOUR_BANNER_AD_UNIT_ID";

	/// <summary>
	/// Runs every frame, and each end branch reapplies its panel state on every frame while its
	/// flag stays set.
	/// </summary>
	void Update () {
		txtRing.text = myRings.ToString ();
		txtFireBall.text = myFireBalls.ToString ();
		txtLifes.text = myLifes.ToString ();

		if (bPlayerIsDead) {
			txtEnd.text = "You lost !";
			btnGoToNextLevel.gameObject.SetActive (false);
			btnShowAds.gameObject.SetActive (false);
			btnGoToShop.gameObject.SetActive (false);
			btnRestart.gameObject.SetActive (true);
			levelEndPanel.SetActive (true);
			txt_ring_end_img.text = myRings.ToString ();
			if (GlobalData.currentstage == 1) {
				txtLevel.text = "Level: " + GlobalData.curLevel;
			} else if (GlobalData.currentstage == 2) {
				txtLevel.text = "Level: " + (GlobalData2.curLevel_stage2 + 15);
			}
				
			//show random addd
			if (!bAdTried) {
				if (interstitial.IsLoaded()) {
					// A float range of -1 to 1 makes a value above zero, and so the ad, come up in
					// about half of deaths; 0.4 shows it and -0.2 skips it.
					float randomValue = UnityEngine.Random.Range (-1f, 1f);
					if (randomValue > 0) {
						interstitial.Show ();
						Debug.Log ("Random");
					}
					Debug.Log ("NoRandom:" + randomValue);
				} // if (interstitial.IsLoaded())
				bAdTried = true;
			} // if (!bAdTried)

		} // if (bPlayerIsDead)

		if (bFinishedLevel) {
			txtEnd.text = "Level passed";
			btnRestart.gameObject.SetActive (true);
			btnGoToNextLevel.gameObject.SetActive (true);
			btnShowAds.gameObject.SetActive (false);
			levelEndPanel.SetActive (true);
			txt_ring_end_img.text = myRings.ToString ();
			if (GlobalData.currentstage == 1) {
				txtLevel.text = "Level: " + GlobalData.curLevel;
			} else if (GlobalData.currentstage == 2) {
				txtLevel.text = "Level: " + (GlobalData2.curLevel_stage2 + 15);
			}

			// After a passed level the ad is shown whenever it has loaded, unlike the random
			// choice on death.
			if (!bAdTried) {
				if (interstitial.IsLoaded()) {
					interstitial.Show ();
					Debug.Log ("ADDDDDDD");
				} // if (interstitial.IsLoaded())
				bAdTried = true;
			} // if (!bAdTried)

		}// if (bFinishedLevel)

	}

	public void RestartLevel(){
		Debug.Log ("GlobalData.currentstage: " + GlobalData.currentstage);
		if (GlobalData.currentstage == 1) {
			Application.LoadLevel ("gamelevel" + GlobalData.curLevel);
		} else if (GlobalData.currentstage == 2) {
			// Stage 2 scene names continue after stage 1's levels, so with totalLevelsNumber 15
			// and curLevel_stage2 2 this loads "gamelevel17".
			Application.LoadLevel ("gamelevel" + (GlobalData2.curLevel_stage2 + GlobalData.totalLevelsNumber));
		}
	}

	public void GoToShop(){
		Application.LoadLevel ("stages");
	}

	public void ShowAds(){
		if (interstitial.IsLoaded()) {
			interstitial.Show ();
		}
	}

	public void GoToNextLevel(){
		if (GlobalData.currentstage == 1) {
			//unlock current level path - go to stage - help to show current path green color
			GlobalData.setLevelAsPassed (GlobalData.curLevel);
			// Set the last passed level BEFORE increment global data, becouse save to PlayerPrefs other Variable (gotoLevel)
			GlobalData.setLastPassedLevel (GlobalData.curLevel);
			GlobalData.gotoLevel = GlobalData.curLevel + 1;
			Debug.Log ("UIManger.GoToNextLevel: set gotoLevel level as: " + GlobalData.gotoLevel);
			GlobalData.savePrefs ();

			// Check curent level
			if (GlobalData.gotoLevel > GlobalData.totalLevelsNumber) {
				GlobalData.currentstage = 2;
				GlobalData.bStage2locked = false;

				Application.LoadLevel ("testmap2");

			} else {

				// Marks the map to refresh its background and moves the first locked level forward
				// by one.
				GlobalData.bSetMapBackgroundImage = true;
				GlobalData.firstLockedLevel++;
				Application.LoadLevel ("testmap");
			}

		} else if (GlobalData.currentstage == 2) {

			GlobalData2.setLevelAsPassed_stage2 (GlobalData2.curLevel_stage2);
			GlobalData2.setLastPassedLevel_stage2 (GlobalData2.curLevel_stage2);
			GlobalData2.gotoLevel_stage2 = GlobalData2.curLevel_stage2 + 1;
			Debug.Log ("UIManger.GoToNextLevel: set gotoLevel level as: " + GlobalData2.gotoLevel_stage2);
			GlobalData2.savePrefs ();

			// Check curent level
			if (GlobalData2.gotoLevel_stage2 > GlobalData2.totalLevelsNumber_stage2) {
				GlobalData.currentstage = 3;
				GlobalData.bStage3locked = false;

				Application.LoadLevel ("end");

			} else {


				GlobalData2.bSetMapBackgroundImage_stage2 = true;
				GlobalData2.firstLockedLevel_stage2++;
				Application.LoadLevel ("testmap2");
			}
		} // else if (GlobalData.currentstage == 2)

	} // public void GoToNextLevel(){


}
