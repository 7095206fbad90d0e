using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void ExitReachedWithTheKeyPassesTheLevelAndShowsTheAdOnce()
    {
        UIManager ui = Hud();
        ManagePlayer player = Player();
        Animator door = Make<Animator>("Door");
        Key key = Make<Key>("Key");
        key.myDoor = door.gameObject;
        LevelExit exit = Make<LevelExit>("Exit");
        Engine.Frame();

        // The key is taken before the exit is touched; without it the exit does nothing, as the
        // next test shows.
        key.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        exit.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(player.gameObject));
        // Two frames pass before the checks, so an ad shown on every frame would count 2; only one
        // is allowed.
        Engine.Frame();
        Engine.Frame();

        Assert.Equal("Level passed", ui.txtEnd.text);
        Assert.True(ui.levelEndPanel.activeSelf);
        Assert.True(ui.btnRestart.gameObject.activeSelf && ui.btnGoToNextLevel.gameObject.activeSelf);
        Assert.Equal(1, AdsShown);
    }

    [Fact]
    public void ExitWithoutTheKeyDoesNothing()
    {
        UIManager ui = Hud();
        ManagePlayer player = Player();
        LevelExit exit = Make<LevelExit>("Exit");
        Engine.Frame();

        exit.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(player.gameObject));
        Engine.Frame();

        Assert.False(UIManager.bFinishedLevel);
        Assert.False(ui.levelEndPanel.activeSelf);
    }

    [Fact]
    public void HudShowsTheCountersAndTheLevelOfEachStage()
    {
        GlobalData.curLevel = 4;
        UIManager ui = Hud();
        UIManager.myRings = 3;
        UIManager.myFireBalls = 2;
        UIManager.myLifes = 1;
        Engine.Frame();
        Assert.Equal(new[] { "3", "2", "1", "Level: 4" }, new[] { ui.txtRing.text, ui.txtFireBall.text, ui.txtLifes.text, ui.txtLevelSum.text });

        Engine.Reset();
        GlobalData.currentstage = 2;
        GlobalData2.curLevel_stage2 = 3;
        ui = Hud();
        Engine.Frame();
        // Stage two's levels follow stage one's fifteen: its level 3 shows as 15 + 3 = 18.
        Assert.Equal("Level: 18", ui.txtLevelSum.text);
    }

    [Fact]
    public void RestartShopAndMapButtonsLoadTheirScenes()
    {
        GlobalData.curLevel = 4;
        UIManager ui = Hud();
        ui.RestartLevel();
        Assert.Equal("gamelevel4", SceneManager.loadedScene);

        GlobalData.currentstage = 2;
        GlobalData2.curLevel_stage2 = 2;
        ui.RestartLevel();
        // Stage two's level 2 restarts as gamelevel17, 15 + 2.
        Assert.Equal("gamelevel17", SceneManager.loadedScene);

        ui.GoToShop();
        Assert.Equal("stages", SceneManager.loadedScene);
        // Another scene is loaded first, so "stages" below can only come from goToMap.
        SceneManager.LoadScene("gamelevel1");
        Player().goToMap();
        Assert.Equal("stages", SceneManager.loadedScene);
    }

    [Fact]
    public void NextLevelSavesProgressAndOpensTheMap()
    {
        GlobalData.curLevel = 3;
        Hud().GoToNextLevel();

        Assert.Equal("testmap", SceneManager.loadedScene);
        Assert.Equal(3, GlobalData.getLastPassedLevel());
        Assert.Equal(4, GlobalData.gotoLevel);
    }

    [Fact]
    public void NextAfterAStagesLastLevelMovesOnAndStageTwoKeepsItsOwnProgress()
    {
        UIManager ui = Hud();
        // Level 15 is stage one's last, so Next opens stage two's map and unlocks it.
        GlobalData.curLevel = 15;
        ui.GoToNextLevel();
        Assert.Equal("testmap2", SceneManager.loadedScene);
        Assert.Equal(2, GlobalData.currentstage);
        Assert.False(GlobalData.bStage2locked);

        GlobalData2.curLevel_stage2 = 4;
        ui.GoToNextLevel();
        Assert.Equal("testmap2", SceneManager.loadedScene);
        Assert.Equal(4, GlobalData2.getLastPassedLevel_stage2());
        Assert.Equal(5, GlobalData2.gotoLevel_stage2);
        Assert.Equal("", PlayerPrefs.GetString("4"));

        // After stage two's last level, Next loads the end scene and moves on to stage 3.
        GlobalData2.curLevel_stage2 = 15;
        ui.GoToNextLevel();
        Assert.Equal("end", SceneManager.loadedScene);
        Assert.Equal(3, GlobalData.currentstage);
    }

    [Fact]
    public void ShowAdsShowsTheLoadedInterstitial()
    {
        UIManager ui = Hud();
        Engine.Frame();

        ui.ShowAds();

        Assert.Equal(1, AdsShown);
    }
}
