/*
 * Tests drive the stage-select screen, both stage maps, saved progress and the end scene, building
 * objects by name with SceneTest helpers and running Engine.Frame so the scripts' start-up code
 * runs before anything is checked. Progress lives in statics of GlobalData and GlobalData2, which
 * SceneTest's constructor partly resets, so each test seeds the values it needs first. Which scene
 * a click opened is read from SceneManager.loadedScene together with those statics. The private
 * helpers build a map's fifteen level buttons with their child parts and read back which labels
 * and parts the map left in place.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MapTests : SceneTest
{
    [Fact]
    public void StageSelectShowsStageTwoLockedAndOpensStageOnesMap()
    {
        // Nothing is passed yet, so after the first frame stage 2 is locked: the lock image keeps
        // its full x scale and the stage-2 button is dimmed to alpha 0.6.
        StagesScript stages = Stages();
        Engine.Frame();
        Assert.Equal(1, stages.stage2Lock.transform.localScale.x);
        Assert.Equal(0.6f, stages.btnStage2.targetGraphic.alpha);

        // While stage 2 is locked, goToStage2 loads nothing and loadedScene stays null; goToMap
        // opens stage one's map and sets currentstage to 1.
        stages.goToStage2();
        Assert.Null(SceneManager.loadedScene);
        stages.goToMap();
        Assert.Equal("testmap", SceneManager.loadedScene);
        Assert.Equal(1, GlobalData.currentstage);
    }

    [Fact]
    public void StageTwoUnlocksOnceStageOnesLastLevelIsPassed()
    {
        // 15 is the last of stage one's levels, since SceneTest sets totalLevelsNumber to 15, so
        // passing it shrinks the lock to x scale 0 and makes the button fully opaque.
        GlobalData.setLastPassedLevel(15);
        StagesScript stages = Stages();
        Engine.Frame();

        Assert.Equal(0, stages.stage2Lock.transform.localScale.x);
        Assert.Equal(1, stages.btnStage2.targetGraphic.alpha);
        stages.goToStage2();
        Assert.Equal("testmap2", SceneManager.loadedScene);
        Assert.Equal(2, GlobalData.currentstage);
    }

    [Fact]
    public void StageOneMapShowsLevelsMovesTheHeroAndOpensAClickedLevel()
    {
        // Levels 1 and 2 are passed, the hero stands on level 3 and is headed for level 4: labels
        // show on levels 1 to 3, stars only on the passed ones, and locks stay from level 4 on.
        GlobalData.setLastPassedLevel(2);
        GlobalData.curLevel = 3;
        GlobalData.gotoLevel = 4;
        Button[] buttons = LevelButtons(1);
        MapScript map = Make<MapScript>("MapScript");
        map.btn_Level = buttons;
        Engine.Frame();

        Assert.Equal("1 2 3", Labels(buttons));
        Assert.Equal("1 2", Shown(buttons, "img_stars"));
        Assert.Equal("4 5 6 7 8 9 10 11 12 13 14 15", Shown(buttons, "img_lock"));
        // Button i sits at y = 2i, so the hero starting on level 3 (index 2) is at y 4; after 60
        // frames of 0.1 s it has reached level 4 at y 6.
        Assert.Equal(4, GameObject.Find("img_hero").transform.position.y, 1);
        for (int i = 0; i < 60; i++)
            Engine.Frame(0.1f);
        Assert.Equal(6, GameObject.Find("img_hero").transform.position.y);

        // buttons[1] is level 2, already passed, so it opens gamelevel2 and makes it the current
        // level.
        map.clickedLevel(buttons[1]);
        Assert.Equal("gamelevel2", SceneManager.loadedScene);
        Assert.Equal(2, GlobalData.curLevel);
    }

    [Fact]
    public void StageOneMapKeepsLockedLevelsShutAndTheHeroWithinFifteen()
    {
        // With nothing passed and gotoLevel 16, one past the last level, level 5 (index 4) and
        // level 2 (index 1) open nothing, because SceneTest makes 2 the first locked level.
        GlobalData.gotoLevel = 16;
        MapScript map = Make<MapScript>("MapScript");
        map.btn_Level = LevelButtons(1);
        Engine.Frame();

        map.clickedLevel(map.btn_Level[4]);
        map.clickedLevel(map.btn_Level[1]);
        Assert.Null(SceneManager.loadedScene);
        // The hero's level is held at 15, so clicking the hero opens gamelevel15 and sets curLevel
        // to 15.
        map.clickedHero();
        Assert.Equal("gamelevel15", SceneManager.loadedScene);
        Assert.Equal(15, GlobalData.curLevel);
    }

    [Fact]
    public void StageTwoMapShowsItsLevelsAndOpensThemAfterStageOne()
    {
        // Stage 2 counts its levels from 1, while its buttons are named from 16: one passed level
        // gives labels on 16 and 17 and stars on 16 only.
        GlobalData2.setLastPassedLevel_stage2(1);
        GlobalData2.curLevel_stage2 = 2;
        GlobalData2.gotoLevel_stage2 = 2;
        MapScript2 map = Make<MapScript2>("MapScript2");
        map.btn_Level = LevelButtons(16);
        Engine.Frame();

        Assert.Equal("16 17", Labels(map.btn_Level));
        Assert.Equal("16", Shown(map.btn_Level, "img_stars"));
        // Levels 20 and 18 are locked; level 16 opens gamelevel16 and stores its stage-local
        // number 1 as curLevel_stage2.
        map.clickedLevel(map.btn_Level[4]);
        map.clickedLevel(map.btn_Level[2]);
        Assert.Null(SceneManager.loadedScene);
        map.clickedLevel(map.btn_Level[0]);
        Assert.Equal("gamelevel16", SceneManager.loadedScene);
        Assert.Equal(1, GlobalData2.curLevel_stage2);
        // Clicking the hero then opens gamelevel17 and records stage 2 as the current stage.
        map.clickedHero();
        Assert.Equal("gamelevel17", SceneManager.loadedScene);
        Assert.Equal(2, GlobalData.currentstage);
    }

    [Fact]
    public void ProgressOutlivesARestartUntilReset()
    {
        GlobalData.currentstage = 2;
        GlobalData.curLevel = 5;
        GlobalData.gotoLevel = 6;
        GlobalData.setLastPassedLevel(5);
        GlobalData.bStage2locked = false;
        GlobalData2.curLevel_stage2 = 3;
        GlobalData2.gotoLevel_stage2 = 4;
        GlobalData2.setLastPassedLevel_stage2(3);
        // All seven values and the stage-2 lock are saved; opening the same prefs file again reads
        // them back, as a restart would.
        GlobalData2.savePrefs();

        PlayerPrefs.UseFile(prefsFile);
        Assert.Equal(new[] { 2, 5, 6, 5, 3, 4, 3 }, new[] { GlobalData.currentstage, GlobalData.curLevel, GlobalData.gotoLevel,
            GlobalData.getLastPassedLevel(), GlobalData2.curLevel_stage2, GlobalData2.gotoLevel_stage2, GlobalData2.getLastPassedLevel_stage2() });
        Assert.False(GlobalData.bStage2locked);

        // After both resets, current and goto levels are 1 and the last passed level is 0 in each
        // stage; currentstage and bStage2locked aren't checked here.
        GlobalData.resetAllLeevels();
        GlobalData2.resetAllLeevels_stage2();
        PlayerPrefs.UseFile(prefsFile);
        Assert.Equal(new[] { 1, 1, 0, 1, 1, 0 }, new[] { GlobalData.curLevel, GlobalData.gotoLevel, GlobalData.getLastPassedLevel(),
            GlobalData2.curLevel_stage2, GlobalData2.gotoLevel_stage2, GlobalData2.getLastPassedLevel_stage2() });
    }

    [Fact]
    public void ALowerPassedLevelNeverLowersTheHighest()
    {
        // The stored highest passed level keeps the maximum: 5 then 3 leaves 5, in both stages.
        GlobalData.setLastPassedLevel(5);
        GlobalData.setLastPassedLevel(3);
        GlobalData2.setLastPassedLevel_stage2(5);
        GlobalData2.setLastPassedLevel_stage2(3);

        Assert.Equal(5, GlobalData.getLastPassedLevel());
        Assert.Equal(5, GlobalData2.getLastPassedLevel_stage2());
    }

    [Fact]
    public void EndSceneResetsStageOneAndOpensStageSelect()
    {
        GlobalData.curLevel = 15;
        GlobalData.gotoLevel = 16;

        // Even from the last level, going back from the end scene opens the stage select and puts
        // curLevel and gotoLevel back to 1.
        Make<EndScript>("EndScript").GoToMap();

        Assert.Equal("stages", SceneManager.loadedScene);
        Assert.Equal(1, GlobalData.curLevel);
        Assert.Equal(1, GlobalData.gotoLevel);
    }

    static StagesScript Stages()
    {
        // StagesScript gets the lock object whose x scale the tests read and a stage-2 button
        // whose target graphic carries the alpha.
        StagesScript stages = Make<StagesScript>("StagesScript");
        stages.stage2Lock = new GameObject("img_lock");
        stages.btnStage2 = Make<Button>("btn_stage2");
        stages.btnStage2.targetGraphic = Make<Graphic>("img_stage2");
        return stages;
    }

    /// <summary>A map's 15 level buttons, 2 apart upwards, each with its label, lock and stars; and the hero.</summary>
    static Button[] LevelButtons(int first)
    {
        new GameObject("img_hero");
        var buttons = new Button[15];
        for (int i = 0; i < 15; i++)
        {
            // Buttons are named btn_level plus their level number and placed 2 apart, so with
            // first = 1 level 4 sits at y 6.
            buttons[i] = Make<Button>("btn_level" + (first + i), 0, 2 * i);
            foreach (string part in new[] { "txt_level", "img_lock", "img_stars" })
                new GameObject(part).transform.parent = buttons[i].transform;
            // Only txt_level gets a Text component, so it is the one Labels reads.
            GameObject.Find(buttons[i].name + "/txt_level").AddComponent<Text>();
        }
        return buttons;
    }

    /// <summary>
    /// Each button's first Text is read in button order, and empty texts are dropped.
    /// </summary>
    static string Labels(Button[] buttons) => string.Join(" ", buttons.Select(b => b.GetComponentsInChildren<Text>()[0].text).Where(t => t != ""));

    /// <summary>
    /// Substring(9) strips the nine-character btn_level prefix, leaving the level numbers of
    /// buttons whose part GameObject.Find still returns.
    /// </summary>
    static string Shown(Button[] buttons, string part) => string.Join(" ", buttons.Where(b => GameObject.Find(b.name + "/" + part)).Select(b => b.name.Substring(9)));
}
