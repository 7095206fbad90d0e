using UnityEngine;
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

        key.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        exit.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(player.gameObject));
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
    public void ShowAdsShowsTheLoadedInterstitial()
    {
        UIManager ui = Hud();
        Engine.Frame();

        ui.ShowAds();

        Assert.Equal(1, AdsShown);
    }
}
