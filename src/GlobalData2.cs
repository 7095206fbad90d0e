/*
 * Keeps stage-two progress in static fields and in PlayerPrefs string keys. The map code reads the
 * fields and flags, and the scene code writes them. Each property setter saves at once through
 * savePrefs, which also raises bRefreshMap_stage2 so the map redraws. firstLockedLevel_stage2 is
 * worked out from the saved last passed level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class GlobalData2 : MonoBehaviour
{

		public static bool bSetMapBackgroundImage_stage2=true;
		public static bool bRefreshMap_stage2=true;
		public  static int totalLevelsNumber_stage2=15;
		public static int firstLockedLevel_stage2=2;

		/// <summary>
		/// The value is stored as text. An empty or missing key reads as 1, and int.Parse throws if
		/// the stored text is not a number.
		/// </summary>
		public static int gotoLevel_stage2
		{
				get 
				{  
						if (PlayerPrefs.GetString ("gotoLevel_stage2").Equals (string.Empty))
								return 1;
						else {
								Debug.Log ("gotoLevel_stage2:" + PlayerPrefs.GetString ("gotoLevel_stage2"));
								return int.Parse (PlayerPrefs.GetString ("gotoLevel_stage2"));
						} 
				} 
				// Each write is flushed right away by savePrefs, which also marks the stage-two
				// map for refresh.
				set {
						Debug.Log ("gotoLevel set:" + value.ToString ());
						PlayerPrefs.SetString ("gotoLevel_stage2", value.ToString ());
						savePrefs ();
				}
		}


		public static int curLevel_stage2
		{
				get { 
						Debug.Log ("curLevel_stage2 get:" + PlayerPrefs.GetString ("curLevel_stage2"));
						if (PlayerPrefs.GetString ("curLevel_stage2").Equals (string.Empty))
								return 1;
						else
								return int.Parse (PlayerPrefs.GetString ("curLevel_stage2"));
				} 
				set {
						Debug.Log ("curLevel_stage2 set:" + value.ToString ());
						PlayerPrefs.SetString ("curLevel_stage2", value.ToString ());
						savePrefs ();
				}
		}


		/// <summary>
		/// Clearing the last-passed key makes getLastPassedLevel_stage2 report 0 again.
		/// </summary>
		public static void resetAllLeevels_stage2(){
				PlayerPrefs.SetString ("lastpassedlevel_stage2",string.Empty);
				curLevel_stage2 = 1;
				gotoLevel_stage2 = 1;
				savePrefs ();
		}


		/// <summary>
		/// Sets the first locked level two past the last passed one: last passed 3 gives 5. With
		/// nothing saved, the read gives 0, so the first locked level is 2.
		/// </summary>
		public static void refreshMapLevels_stage2(){
				Debug.Log ("refreshMapLevels_stage2");
				firstLockedLevel_stage2 = getLastPassedLevel_stage2 () + 2;
		}








		/// <summary>
		/// Stores an int flag under the level number plus "_stage2". This method does not save
		/// prefs itself.
		/// </summary>
		public static void setLevelAsPassed_stage2(int levelnumber)
		{
				PlayerPrefs.SetInt( levelnumber.ToString() + "_stage2", 1);
		}




		/// <summary>
		/// Keeps the highest level passed. With 4 stored, passing 3 keeps 4 and sets the first
		/// locked level to 5. With nothing stored, the given level is taken as is.
		/// </summary>
		public static void setLastPassedLevel_stage2(int levelnumber)
		{
				int newLastLevelPassed=0;
				if (PlayerPrefs.GetString ("lastpassedlevel_stage2").Equals (string.Empty)) {
						newLastLevelPassed = levelnumber;
				
				} else {
						int storedLevel = int.Parse (PlayerPrefs.GetString ("lastpassedlevel_stage2"));
						if (storedLevel < levelnumber)
								newLastLevelPassed = levelnumber;
						else
							newLastLevelPassed = storedLevel;
				
				}
				PlayerPrefs.SetString ("lastpassedlevel_stage2", newLastLevelPassed.ToString ());
				firstLockedLevel_stage2 = newLastLevelPassed + 1;
				bRefreshMap_stage2 = true;
				
		}

		public static int getLastPassedLevel_stage2(){
				Debug.Log ("lastpassedlevel_stage2: " + PlayerPrefs.GetString ("lastpassedlevel_stage2"));
				if (PlayerPrefs.GetString ("lastpassedlevel_stage2").Equals (string.Empty)) {
						// With no progress saved, this marks key "0_stage2" as passed and reports 0.
						// The key is the level number followed by "_stage2".
						setLevelAsPassed_stage2 (0);
						return 0;
				} else
						return int.Parse (PlayerPrefs.GetString ("lastpassedlevel_stage2"));
		}



		public static void savePrefs() {
				PlayerPrefs.Save();
				bRefreshMap_stage2 = true;
		}



}
