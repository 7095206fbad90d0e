using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MapScript2 : MonoBehaviour {
		
		public bool testAllLevels;
		
		private float timer;
		private int currentLevel;
		private int gotoLevel;
		
		public Button[] btn_Level;

		private bool[] levelsLocked;	

		public float heroImageSpeed=20.5f;
		
		void Awake () {
				// The stage-two level count comes from this map's buttons.
				GlobalData2.totalLevelsNumber_stage2= btn_Level.Length;	
		}
		
		// Use this for initialization
		void Start () {
				if (testAllLevels)
						GlobalData2.firstLockedLevel_stage2 = btn_Level.Length + 1;
				
				// Order matters: refreshMap updates firstLockedLevel_stage2 before SetLevels reads
				// it.
				refreshMap ();
				SetHeroPosition ();
				SetLevels ();
				
		}
		
		// Update is called once per frame
		void Update () {
				
		}
		
		void refreshMap(){
				if (GlobalData2.bRefreshMap_stage2) {
						GlobalData2.refreshMapLevels_stage2 ();
						GlobalData2.bRefreshMap_stage2 = false;
				}
		}
		
		
		void FixedUpdate() {
				// Saved progress is reread every physics step, and each read of curLevel_stage2
				// logs.
				currentLevel = GlobalData2.curLevel_stage2;
				gotoLevel = GlobalData2.gotoLevel_stage2;
				
				//for testsing animation we will check if the gotolevel is larger that current level
				if (gotoLevel>1 & gotoLevel>currentLevel & gotoLevel<15) {//max 15 levels
						timer += Time.deltaTime;
						var myheroimage = GameObject.Find ("img_hero");
						myheroimage.transform.position = Vector3.MoveTowards (myheroimage.transform.position, btn_Level[currentLevel].transform.position, timer/heroImageSpeed);
				}
		}
		
		void SetHeroPosition()
		{
				currentLevel = GlobalData2.curLevel_stage2;
				gotoLevel = GlobalData2.gotoLevel_stage2;
				
				var myheroimage = GameObject.Find ("img_hero");
				if (gotoLevel > 1) {
						// A 1000-unit step snaps the hero onto the current level's button.
						myheroimage.transform.position = Vector3.MoveTowards (myheroimage.transform.position, btn_Level[currentLevel-1].transform.position, 1000f);
				}
		}






		public void SetLevels()
		{
				levelsLocked = new bool[btn_Level.Length];
				int cappedFirstLockedLevel =GlobalData2.firstLockedLevel_stage2;
				// The cap of 16 keeps the unlock loop within 15 buttons.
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
						// The label is the text after the last lowercase "l" in the button name.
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
										// index firstLockedLevel_stage2-2.
										if(i < GlobalData2.firstLockedLevel_stage2-2)
												tr.gameObject.SetActive (true);
										else	
												tr.gameObject.SetActive (false);
										
								}
								
								
								
								
								
								
								
						}
				}
		}



		public void clickedLevel(Button mybutton){
				// The last two characters of the button name give the scene number. Stage-two
				// scenes are numbered 15 higher, so "17" loads gamelevel17 as stage level 2.
				string sceneNumber = mybutton.name.Substring (mybutton.name.Length-2,2); //get the string after name
				string sceneName = "gamelevel" + sceneNumber;
				print ("Clicked on Level: " + sceneName);
				int selectedLevel = int.Parse (sceneNumber)-15;
				// A level may be entered when its stage number is below the first locked level.
				if (selectedLevel < GlobalData2.firstLockedLevel_stage2) { //check if clicked level is locked
						GlobalData2.curLevel_stage2 = selectedLevel;//define current level
						GlobalData2.savePrefs ();
						Application.LoadLevel (sceneName);
				}				
		}

		public void clickedHero(){
				// The scene number is the stage level plus 15, so level 3 loads gamelevel18.
				string sceneName = "gamelevel" + (gotoLevel+15).ToString();
				GlobalData2.curLevel_stage2 = gotoLevel;
				GlobalData2.savePrefs ();
				
				print ("Clicked on Hero Level (+15): " + sceneName);
				// Marks stage two for the level scene that loads next.
				GlobalData.currentstage = 2;
				Application.LoadLevel (sceneName);
		}





}
