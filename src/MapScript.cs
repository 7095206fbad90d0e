using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MapScript : MonoBehaviour {

		public bool testAllLevels;

		private float timer;
		private int currentLevel;
		private int gotoLevel;

		public Button[] btn_Level;

		private bool[] levelsLocked;

		public float heroImageSpeed=20.5f;

		void Awake () {
				// The level count comes from the number of buttons placed in the scene.
				GlobalData.totalLevelsNumber= btn_Level.Length;	
		}

		// Use this for initialization
		void Start () {
				// This opens every level by putting the first locked level past the last button.
				if (testAllLevels)
						GlobalData.firstLockedLevel = btn_Level.Length + 1;
	
				// Order matters: refreshMap updates firstLockedLevel before SetLevels reads it.
				refreshMap ();
				SetHeroPosition ();
				SetLevels ();

		}

		// Update is called once per frame
		void Update () {

		}

		void refreshMap(){
				if (GlobalData.bRefreshMap) {
						GlobalData.refreshMapLevels ();
						GlobalData.bRefreshMap = false;
				}
		}


		void FixedUpdate() {
				//for testsing animation we will check if the gotolevel is larger that current level
				if (gotoLevel>1 & gotoLevel>currentLevel & gotoLevel<15) {//max 15 levels
						timer += Time.deltaTime;
						var myheroimage = GameObject.Find ("img_hero");
						myheroimage.transform.position = Vector3.MoveTowards (myheroimage.transform.position, btn_Level[currentLevel].transform.position, timer/heroImageSpeed);
				}
		}

		void SetHeroPosition()
		{
				currentLevel = GlobalData.curLevel;
				// The clamp keeps btn_Level[currentLevel-1] inside 15 buttons.
				if (currentLevel > 15)
						currentLevel = 15;
				gotoLevel = GlobalData.gotoLevel;

				var myheroimage = GameObject.Find ("img_hero");
				if (gotoLevel > 1) {
						// A 1000-unit step snaps the hero onto the current level's button at once.
						myheroimage.transform.position = Vector3.MoveTowards (myheroimage.transform.position, btn_Level[currentLevel-1].transform.position, 1000f);
				}
		}


		public void SetLevels()
		{
				levelsLocked = new bool[btn_Level.Length];
				int cappedFirstLockedLevel =GlobalData.firstLockedLevel;
				// The cap of 16 keeps the unlock loop within 15 buttons. With a first locked level
				// of 4, indices 0–2 are open and indices from 3 up are locked.
				if (cappedFirstLockedLevel > 15)
						cappedFirstLockedLevel = 16;

				//Number of levels that will be opened on map based on the lastlevelpassed
				//set false from 0 to X
				for (int i=0; i<cappedFirstLockedLevel-1; i++)
						levelsLocked[i] = false;

				//set true from X to btn_Level.Length
				for (int i=cappedFirstLockedLevel-1; i<=btn_Level.Length-1; i++)
						levelsLocked[i] = true;


				for (int i=0; i<=btn_Level.Length-1; i++) {
						var button = btn_Level [i];        
						// The level number is the text after the last lowercase "l" in the button
						// name, so a name ending "l12" gives "12".
						string levelNumber = button.name.Substring (button.name.LastIndexOf ("l") + 1); //get the string after nome

						Transform[] t = button.GetComponentsInChildren<Transform> ();
						foreach (Transform tr in t) {

								if (tr.gameObject.name == "txt_level") {//Level label
										Text myLevelLabel=  (Text)tr.gameObject.GetComponent (typeof(Text));
										if (levelsLocked [i])
												myLevelLabel.text =string.Empty;
										else
												myLevelLabel.text =levelNumber;
										
								}


								if (tr.gameObject.name == "img_lock") {//Lock frame
										tr.gameObject.SetActive (levelsLocked [i]);
								}


								if (tr.gameObject.name == "img_stars") {//Star frame
										tr.gameObject.SetActive (!levelsLocked [i]);
										// This overrides the line above. Stars show only below
										// index firstLockedLevel-2, so with 5 they show on levels
										// 1–3.
										if(i < GlobalData.firstLockedLevel-2)
												tr.gameObject.SetActive (true);
										else	
												tr.gameObject.SetActive (false);

								}




						}
				}
		}

		public void clickedLevel(Button mybutton){
				string levelNumber = mybutton.name.Substring (mybutton.name.LastIndexOf ("l") + 1); //get the string after nome
				string sceneName = "gamelevel" + levelNumber;
				print ("Clicked on Level: " + sceneName);
				int selectedLevel = int.Parse (levelNumber);
				// A level may be entered when its number is below the first locked level.
				if (selectedLevel < GlobalData.firstLockedLevel) { //check if clicked level is locked
						GlobalData.curLevel = selectedLevel;//define current level
						GlobalData.savePrefs ();
						Application.LoadLevel (sceneName);
				}
		}


		public void clickedHero(){
				//Check if gotoLevel >15
				int heroLevel;
				// The hero's level is capped at 15 so the scene name stays within stage one.
				if (gotoLevel > 15)
						heroLevel= 15;
				else
						heroLevel = gotoLevel;
				string sceneName = "gamelevel" + heroLevel.ToString();
				GlobalData.curLevel = heroLevel;
				GlobalData.savePrefs ();
				
				print ("Clicked on Hero Level: " + sceneName);
				// Marks stage one for the level scene that loads next.
				GlobalData.currentstage = 1;
				Application.LoadLevel (sceneName);
		}

}
