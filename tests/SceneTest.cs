using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share static state, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, fresh prefs and the scripts' statics at their start.</summary>
public abstract class SceneTest
{
    readonly StringWriter output = new StringWriter();
    protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "platformer-test-prefs");

    protected SceneTest()
    {
        Engine.Reset();
        File.Delete(prefsFile);
        PlayerPrefs.UseFile(prefsFile);
        Console.SetOut(output);
        UIManager.myRings = UIManager.myFireBalls = UIManager.myLifes = 0;
        UIManager.bPlayerIsDead = UIManager.bFinishedLevel = UIManager.bFoundKey = false;
        ManagePlayer.canMove = true;
        ManagePlayer.canfire = false;
        GlobalData.totalLevelsNumber = GlobalData2.totalLevelsNumber_stage2 = 15;
        GlobalData.firstLockedLevel = GlobalData2.firstLockedLevel_stage2 = 2;
        GlobalData.bRefreshMap = GlobalData2.bRefreshMap_stage2 = true;
        GlobalData.bSetMapBackgroundImage = true;
    }

    /// <summary>How many interstitials the ad stand-in has shown in this test.</summary>
    protected int AdsShown => Regex.Matches(output.ToString(), "Interstitial ad shown").Count;

    protected static GameObject At(string name, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    protected static T Make<T>(string name, float x = 0, float y = 0) where T : Component, new() => At(name, x, y).AddComponent<T>();

    /// <summary>Sets a private inspector field, as the engine does when it loads a scene.</summary>
    protected static void Serialize(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>The level's UI: UIManager with its texts, buttons and level-end panel.</summary>
    protected static UIManager Hud()
    {
        UIManager ui = Make<UIManager>("UIManager");
        ui.levelEndPanel = new GameObject("levelEndPanel");
        ui.txtRing = Make<Text>("txtRing");
        ui.txtFireBall = Make<Text>("txtFireBall");
        ui.txtLifes = Make<Text>("txtLifes");
        ui.txtEnd = Make<Text>("txtEnd");
        ui.txtLevel = Make<Text>("txtLevel");
        ui.txtLevelSum = Make<Text>("txtLevelSum");
        ui.txt_ring_end_img = Make<Text>("txt_ring_end_img");
        ui.btnRestart = Make<Button>("btnRestart");
        ui.btnGoToNextLevel = Make<Button>("btnGoToNextLevel");
        ui.btnGoToShop = Make<Button>("btnGoToShop");
        ui.btnShowAds = Make<Button>("btnShowAds");
        return ui;
    }

    /// <summary>A "Player" standing on ground of the "Solid" layer, its ground tags just below it.</summary>
    protected static ManagePlayer Player()
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<Collider2D>();
        foreach (string tag in new[] { "tag_ground", "tag_ground2" })
            new GameObject(tag).transform.parent = player.transform;
        GameObject.Find("Player/tag_ground").transform.position = new Vector3(0, -0.6f, 0);
        GameObject.Find("Player/tag_ground2").transform.position = new Vector3(0.1f, -0.6f, 0);
        Collider2D ground = Make<Collider2D>("Ground", 0, -1);
        ground.gameObject.layer = 9;
        ground.transform.localScale = new Vector3(10, 1, 1);
        ManagePlayer manage = player.AddComponent<ManagePlayer>();
        manage.playerMask = 1 << LayerMask.NameToLayer("Solid");
        return manage;
    }

    protected static Animator AnimatorOf(Component c) => c.GetComponent<Animator>();

    protected static Vector2 VelocityOf(Component c) => c.GetComponent<Rigidbody2D>().velocity;
}
