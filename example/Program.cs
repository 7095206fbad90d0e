using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for stage one's first level: builds each scene's objects in code, runs
/// frames, delivers contacts and clicks, and prints what the scripts computed.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Stage select: stage two's lock, then the click that opens stage one's map.
        StagesScript stages = Make<StagesScript>("StagesScript");
        stages.stage2Lock = new GameObject("img_stage2_lock");
        stages.btnStage2 = Make<Button>("btn_stage2");
        stages.btnStage2.targetGraphic = Make<Graphic>("img_stage2");
        // The lock's scale and the button's alpha are read only after a frame has run, the same
        // point at which the map tests check them.
        Engine.Frame();
        Say("stages: stage two lock scale " + stages.stage2Lock.transform.localScale.x + ", button alpha " + stages.btnStage2.targetGraphic.alpha);
        stages.goToMap();
        Say("goToMap loads " + SceneManager.loadedScene);

        // Stage one's map: the hero stands on the current level; level 1 is clicked.
        MapScript map = Map();
        map.clickedLevel(map.btn_Level[0]);
        Say("clickedLevel(1) loads " + SceneManager.loadedScene);

        // The level, played in frames.
        GameObject player = Level(out UIManager ui, out GameObject enemy);
        Engine.Frame();
        // Holding 1 means fully right; the axis is released only after the jump frame.
        Engine.HoldAxis("Horizontal", 1);
        Engine.Frame();
        Say("holding right: velocity " + player.GetComponent<Rigidbody2D>().velocity + ", facing " + player.transform.localScale.x);
        Engine.PressButton("Jump");
        Engine.Frame();
        Say("jump: velocity " + player.GetComponent<Rigidbody2D>().velocity + ", isjumping " + player.GetComponent<Animator>().GetBool("isjumping"));
        Engine.HoldAxis("Horizontal", 0);

        // Ring, heart and power-up sit at x 2, 4 and 6, and all three are collected before the
        // next frame.
        foreach (string pickUp in new[] { "Ring", "Heart", "PowerUpFireBall" })
            Touch(player, pickUp);
        Engine.Frame();
        Say("HUD: rings " + ui.txtRing.text + ", lives " + ui.txtLifes.text + ", fireballs " + ui.txtFireBall.text + ", " + ui.txtLevelSum.text);

        player.GetComponent<ManagePlayer>().FireFireBall();
        // Waits at most 30 frames for the shot to appear, so a missing fireball ends the loop
        // instead of hanging; an absent or destroyed object tests false.
        for (int i = 0; i < 30 && !GameObject.Find("FireBall(Clone)"); i++)
            Engine.Frame();
        GameObject fireBall = GameObject.Find("FireBall(Clone)");
        Engine.Frame();
        Say("fired: fireball velocity " + fireBall.GetComponent<Rigidbody2D>().velocity + ", fireballs left " + ui.txtFireBall.text);
        fireBall.SendMessage("OnCollisionEnter2D", new Collision2D(enemy));
        // Destroy takes effect at once in the stub, so Find stops seeing the fireball without
        // another frame.
        Say("fireball hits the enemy: destroyed " + enemy.GetComponent<Animator>().GetInteger("destroyed") + ", fireball gone " + !GameObject.Find("FireBall(Clone)"));

        Touch(player, "Key");
        Say("key taken: door collectedKey " + GameObject.Find("Door").GetComponent<Animator>().GetInteger("collectedKey"));
        GameObject.Find("LevelExit").SendMessage("OnCollisionEnter2D", new Collision2D(player));
        Engine.Frame();
        Say("exit reached: panel \"" + ui.txtEnd.text + "\", " + ui.txtLevel.text + ", Next shown " + ui.btnGoToNextLevel.gameObject.activeSelf);
        ui.GoToNextLevel();
        Say("Next loads " + SceneManager.loadedScene);

        // Back on the map.
        Map();
    }

    static void Say(string line) => Console.WriteLine("> " + line);

    static T Make<T>(string name, float x = 0, float y = 0) where T : Component, new()
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// The offset is from the parent's world position and is kept as a local position, so the child
    /// moves with its parent; tag_ground at (-0.1, -0.6) stays under the player.
    /// </summary>
    static GameObject Child(Transform parent, string name, float x = 0, float y = 0)
    {
        var child = new GameObject(name);
        child.transform.parent = parent;
        child.transform.position = parent.position + new Vector3(x, y, 0);
        return child;
    }

    static void Touch(GameObject player, string pickUp)
    {
        // The player is put on the pick-up first so its position matches a real contact when the
        // trigger arrives.
        player.transform.position = GameObject.Find(pickUp).transform.position;
        GameObject.Find(pickUp).SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
    }

    /// <summary>"testmap": 15 level buttons, the hero and the map camera with its background.</summary>
    static MapScript Map()
    {
        MapScript map = Make<MapScript>("MapScript");
        map.btn_Level = new Button[15];
        for (int i = 0; i < 15; i++)
        {
            // Five buttons per row, 3 apart, each 2 higher than the last: level 7 (i = 6) sits at
            // (3, 12).
            map.btn_Level[i] = Make<Button>("btn_level" + (i + 1), i % 5 * 3, i * 2);
            Child(map.btn_Level[i].transform, "txt_level").AddComponent<Text>();
            Child(map.btn_Level[i].transform, "img_lock");
            Child(map.btn_Level[i].transform, "img_stars");
        }
        MapCameraFollow follow = Make<MapCameraFollow>("Main Camera");
        follow.target = new GameObject("img_hero");
        follow.imgBackground = new GameObject("img_background");
        Engine.Frame();
        for (int i = 0; i < 10; i++)
            Engine.Frame(0.1f);

        string open = "", starred = "";
        foreach (Button button in map.btn_Level)
        {
            // The first Text below a button is its txt_level label; an empty label marks a level
            // that is not open.
            string label = button.GetComponentsInChildren<Text>()[0].text;
            open += label == "" ? "" : " " + label;
            // Find sees only active objects, so hidden stars drop out; Substring(9) strips
            // "btn_level", leaving "12" from "btn_level12".
            starred += GameObject.Find(button.name + "/img_stars") ? " " + button.name.Substring(9) : "";
        }
        Say("map: open levels" + open + "; stars on" + (starred == "" ? " none" : starred) + "; hero at " + follow.target.transform.position + ", background y " + follow.imgBackground.transform.position.y);
        return map;
    }

    /// <summary>"gamelevel1": the player, ground, camera, UI, pick-ups, an enemy, the key, its door and the exit.</summary>
    static GameObject Level(out UIManager ui, out GameObject enemy)
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.transform.localScale = new Vector3(0.09f, 0.09f, 1);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<Collider2D>();
        player.AddComponent<FireProjectile>();
        player.AddComponent<PlayerCollisions>();
        Child(player.transform, "tag_ground", -0.1f, -0.6f);
        Child(player.transform, "tag_ground2", 0.1f, -0.6f);
        // A layer index becomes a one-bit mask, layer n giving 1 << n; the ground is put on the
        // same layer so it matches.
        player.AddComponent<ManagePlayer>().playerMask = 1 << LayerMask.NameToLayer("Solid");

        Collider2D ground = Make<Collider2D>("Ground", 10, -1);
        ground.gameObject.layer = LayerMask.NameToLayer("Solid");
        ground.transform.localScale = new Vector3(30, 1, 1);

        Camera camera = Make<Camera>("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.gameObject.AddComponent<CameraFollow>().target = player;

        ui = Make<UIManager>("UIManager");
        ui.levelEndPanel = new GameObject("levelEndPanel");
        ui.btnRestart = Child(ui.levelEndPanel.transform, "btnRestart").AddComponent<Button>();
        ui.btnGoToNextLevel = Child(ui.levelEndPanel.transform, "btnGoToNextLevel").AddComponent<Button>();
        ui.btnGoToShop = Child(ui.levelEndPanel.transform, "btnGoToShop").AddComponent<Button>();
        ui.btnShowAds = Child(ui.levelEndPanel.transform, "btnShowAds").AddComponent<Button>();
        ui.txtEnd = Child(ui.levelEndPanel.transform, "txtEnd").AddComponent<Text>();
        ui.txtLevel = Child(ui.levelEndPanel.transform, "txtLevel").AddComponent<Text>();
        ui.txt_ring_end_img = Child(ui.levelEndPanel.transform, "txt_ring_end_img").AddComponent<Text>();
        ui.txtRing = Make<Text>("txtRing");
        ui.txtFireBall = Make<Text>("txtFireBall");
        ui.txtLifes = Make<Text>("txtLifes");
        ui.txtLevelSum = Make<Text>("txtLevelSum");

        Make<Ring>("Ring", 2, 0);
        Make<Heart>("Heart", 4, 0);
        GameObject fireBall = Engine.Prefab("FireBall");
        fireBall.AddComponent<Rigidbody2D>();
        fireBall.AddComponent<FireBall>();
        Make<PowerUpFireBall>("PowerUpFireBall", 6, 0).projectilePrefab = fireBall;

        enemy = Make<Enemy>("Enemy", 12, 0).gameObject;
        enemy.tag = "Enemy";
        enemy.transform.localScale = new Vector3(0.08f, 0.08f, 1);
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<MoveForward>();
        LookForward look = enemy.AddComponent<LookForward>();
        look.sightStart = Child(enemy.transform, "sightStart").transform;
        look.sightEnd = Child(enemy.transform, "sightEnd", 0.5f, 0).transform;

        Make<Key>("Key", 16, 0).myDoor = Make<Animator>("Door", 18, 0).gameObject;
        Make<LevelExit>("LevelExit", 20, 0);
        return player;
    }
}
