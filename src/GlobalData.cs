/*
 * Stores stage locks and level progress in PlayerPrefs as strings. A missing key reads as an empty
 * string, so each getter returns a default in that case: locked stages, or level 1. Every property
 * setter, and resetAllLeevels, saves at once and sets bRefreshMap. The progress helpers keep the
 * highest passed level and derive firstLockedLevel from it, and firstLockedLevel is only held in
 * memory.
 */
using UnityEngine;

public static class GlobalData
{
    public static bool bStage2locked {

        get {
            if ((PlayerPrefs.GetString("bStage2locked").Equals(string.Empty)))
            {
                return true;
                
            }
            else  
            { 
                // A stored value that isn't "True" or "False" makes bool.Parse throw.
                return bool.Parse(PlayerPrefs.GetString("bStage2locked"));
            }

        }
        set {
            // The bool is stored as its text form, which the getter parses back.
            PlayerPrefs.SetString("bStage2locked", value.ToString());
            savePrefs();

        }

    }

    public static bool bStage3locked
    {

        get
        {
            if ((PlayerPrefs.GetString("bStage3locked").Equals(string.Empty)))
            {
                return true;

            }
            else
            {
                return bool.Parse(PlayerPrefs.GetString("bStage3locked"));
            }

        }
        set
        {
            PlayerPrefs.SetString("bStage3locked", value.ToString());
            savePrefs();

        }

    }

    public static int currentstage {

        get {
            if ( (PlayerPrefs.GetString("currentstage").Equals(string.Empty)) )
            {
                return  1;
            }
            else  
                return  int.Parse(PlayerPrefs.GetString("currentstage"));

        }
        set {
            PlayerPrefs.SetString("currentstage",value.ToString());
            savePrefs();

        }

    }
    public static int gotoLevel {

        get {
            if ((PlayerPrefs.GetString("gotoLevel").Equals(string.Empty)))
            {
                return 1;
            }
            else
                return int.Parse(PlayerPrefs.GetString("gotoLevel"));

        }
        set {
            PlayerPrefs.SetString("gotoLevel", value.ToString());
            savePrefs();

        }

    }


    public static int curLevel
    {

        get
        {
            if ((PlayerPrefs.GetString("curLevel").Equals(string.Empty)))
            {
                return 1;
            }
            else
                return int.Parse(PlayerPrefs.GetString("curLevel"));

        }
        set
        {
            PlayerPrefs.SetString("curLevel", value.ToString());
            savePrefs();

        }

    }

    /// <summary>
    /// Only in-memory defaults, so they are not written to PlayerPrefs.
    /// </summary>
    public static int totalLevelsNumber = 15;
    public static int firstLockedLevel = 2;

    public static void resetAllLeevels() {

            // Clearing the key makes getLastPassedLevel treat progress as empty and return 0.
            PlayerPrefs.SetString("lastpassedlevel",string.Empty);
            curLevel = 1;
            gotoLevel =1;
            savePrefs();

    }

    public static void refreshMapLevels()
    {
        Debug.Log("refreshMapLevels");
          // For example, a last passed level of 3 gives 5 here, while setLastPassedLevel(3) gives
          // 4.
          firstLockedLevel = getLastPassedLevel() + 2;
    }

    public static void setLevelAsPassed(int levelnumber)
    {
        // Uses the level number itself as the key and does not call Save.
        PlayerPrefs.SetInt(levelnumber.ToString(),1);

    }

    public static void setLastPassedLevel(int levelnumber)
    {


        int passedlevel = 0;

        // Keeps the larger of the stored and new values; for example, stored 3 and new 2 leave 3,
        // and firstLockedLevel becomes 4.
        if (PlayerPrefs.GetString("lastpassedlevel").Equals(string.Empty))
        {
            passedlevel = levelnumber;
        }
        else
        {
            int checklevel = int.Parse(PlayerPrefs.GetString("lastpassedlevel"));

            if (checklevel < levelnumber)
            {
                passedlevel = levelnumber;
            }
            else
            {
                passedlevel = checklevel;
            }
        }

        PlayerPrefs.SetString("lastpassedlevel",passedlevel.ToString());
        firstLockedLevel = passedlevel + 1;
        // Unlike the property setters, this does not call Save.
        bRefreshMap = true;

    }

    public static int getLastPassedLevel()
    {
        Debug.Log("lastpassedlevel: " + PlayerPrefs.GetString("lastpassedlevel"));

        if ( PlayerPrefs.GetString("lastpassedlevel").Equals( string.Empty ) )
        {
            // With no progress stored, this marks level 0 as passed before returning 0.
            setLevelAsPassed(0);
            return 0;
        }
        else
            return int.Parse( PlayerPrefs.GetString( "lastpassedlevel") );

    }
    public static bool bSetMapBackgroundImage = true;

    public static bool bRefreshMap = true;

    public static void savePrefs() {

        PlayerPrefs.Save();
        // Raised on every save so the map knows its level display is stale.
        bRefreshMap = true;
    }
}
