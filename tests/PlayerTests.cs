/*
 * Tests drive ManagePlayer through the held Horizontal axis, the Jump button and its on-screen
 * button methods, then read the Rigidbody2D velocity, the x scale that sets facing, and the
 * Animator bools after a frame. Player() stands the player on Solid-layer ground, so at y 0 it is
 * grounded, while moving it to y 5 puts it in the air. UIManager's statics and
 * ManagePlayer.canMove are the shared switches that block input. Other tests add FireProjectile,
 * PowerUpFireBall, FireBall, PlayerCollisions and Tiles to check shots, enemy contact, spikes and
 * freezing tiles.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void AxisAndButtonsRunThePlayerAndFaceItThatWay()
    {
        ManagePlayer player = Player();
        // Holding the axis at 1 gives x velocity equal to moveSpeed, a positive 0.09 x scale and
        // the running animation.
        Engine.HoldAxis("Horizontal", 1);
        Engine.Frame();
        Assert.Equal(player.moveSpeed, VelocityOf(player).x);
        Assert.Equal(0.09f, player.transform.localScale.x);
        Assert.True(AnimatorOf(player).GetBool("isrunning"));

        // With the axis released, only the MoveLeft button drives the next frame, turning velocity
        // and scale negative.
        Engine.HoldAxis("Horizontal", 0);
        player.MoveLeft();
        Engine.Frame();
        Assert.Equal(-player.moveSpeed, VelocityOf(player).x);
        Assert.Equal(-0.09f, player.transform.localScale.x);

        // StopMoveLeft brings x velocity to 0 and clears isrunning.
        player.StopMoveLeft();
        Engine.Frame();
        Assert.Equal(0, VelocityOf(player).x);
        Assert.False(AnimatorOf(player).GetBool("isrunning"));
    }

    [Fact]
    public void StartMovingRunsThePlayerThatWay()
    {
        ManagePlayer player = Player();
        Engine.Frame();

        player.StartMoving(-1);
        Engine.Frame();

        Assert.Equal(-player.moveSpeed, VelocityOf(player).x);
        Assert.Equal(-0.09f, player.transform.localScale.x);
        Assert.True(AnimatorOf(player).GetBool("isrunning"));
    }

    [Fact]
    public void ButtonsDoNothingWhileDeadFinishedOrFrozen()
    {
        ManagePlayer player = Player();
        Engine.Frame();

        // Each flag is raised for one call and lowered again, and canMove is still false when the
        // frame runs; neither axis gets any velocity, including from MobileJump.
        UIManager.bPlayerIsDead = true;
        player.MoveRight();
        UIManager.bPlayerIsDead = false;
        UIManager.bFinishedLevel = true;
        player.MoveLeft();
        UIManager.bFinishedLevel = false;
        ManagePlayer.canMove = false;
        player.MoveRight();
        player.MobileJump();
        Engine.Frame();

        Assert.Equal(0, VelocityOf(player).x);
        Assert.Equal(0, VelocityOf(player).y);
    }

    [Fact]
    public void WithoutAirControlInputInTheAirIsIgnored()
    {
        ManagePlayer player = Player();
        // With canMoveInAir false, the player at y 5 keeps its preset x velocity of 3 despite the
        // axis; back at y 0 it is grounded and the axis sets moveSpeed.
        player.canMoveInAir = false;
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 0);
        player.transform.position = new Vector3(0, 5, 0);
        Engine.HoldAxis("Horizontal", 1);
        Engine.Frame();
        Assert.Equal(3, VelocityOf(player).x);

        player.transform.position = new Vector3(0, 0, 0);
        Engine.Frame();
        Assert.Equal(player.moveSpeed, VelocityOf(player).x);
    }

    [Fact]
    public void JumpKeyJumpsFromTheGroundThenOnceWeakerInTheAir()
    {
        ManagePlayer player = Player();
        // A grounded jump gives y velocity 8; at y 5 an air jump gives 8 + 8/3, about 10.667, and
        // a second air press leaves it there.
        Engine.PressButton("Jump");
        Engine.Frame();
        Assert.Equal(8, VelocityOf(player).y);
        Assert.True(AnimatorOf(player).GetBool("isjumping"));

        player.transform.position = new Vector3(0, 5, 0);
        for (int i = 0; i < 2; i++)
        {
            Engine.PressButton("Jump");
            Engine.Frame();
            Assert.Equal(8 + 8 / 3f, VelocityOf(player).y, 4);
        }
    }

    [Fact]
    public void JumpButtonsWaitJumpDelayForTheAirJump()
    {
        ManagePlayer player = Player();
        // MobileJump from the ground gives 8, and the one pressed in the air right after leaves y
        // at 8; only after a 1.1 s frame do the two Jump calls bring it to 16.
        player.MobileJump();
        Engine.Frame();
        Assert.Equal(8, VelocityOf(player).y);

        player.transform.position = new Vector3(0, 5, 0);
        player.MobileJump();
        Engine.Frame();
        Assert.Equal(8, VelocityOf(player).y);

        Engine.Frame(1.1f);
        player.Jump();
        player.Jump();
        Assert.Equal(16, VelocityOf(player).y);
    }

    [Fact]
    public void PowerUpGivesAFireballThatFliesTheShootersWayAndHitsAnEnemy()
    {
        ManagePlayer player = Player();
        FireProjectile gun = player.gameObject.AddComponent<FireProjectile>();
        PowerUpFireBall powerUp = Make<PowerUpFireBall>("PowerUpFireBall");
        powerUp.projectilePrefab = FireBallPrefab();
        Animator enemy = Make<Animator>("Enemy");
        enemy.gameObject.tag = "Enemy";
        enemy.gameObject.AddComponent<Enemy>();
        Engine.Frame();

        // Touching the power-up hands its projectilePrefab, the same object, to the player's
        // FireProjectile.
        powerUp.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.Same(powerUp.projectilePrefab, gun.projectilePrefab);
        // Facing left, the shot flies at x velocity -9 after 30 frames, and the fireball count
        // reads 0.
        player.MoveLeft();
        player.FireFireBall();
        for (int i = 0; i < 30; i++)
            Engine.Frame();

        GameObject ball = GameObject.Find("FireBall(Clone)");
        Assert.Equal(0, UIManager.myFireBalls);
        Assert.Equal(-9, VelocityOf(ball.transform).x, 3);
        // A hit on an Enemy-tagged object sets its destroyed animator integer to 1 and removes the
        // ball.
        ball.SendMessage("OnCollisionEnter2D", new Collision2D(enemy.gameObject));
        Assert.Equal(1, enemy.GetInteger("destroyed"));
        Assert.Null(GameObject.Find("FireBall(Clone)"));
    }

    [Fact]
    public void NoFireballsNoShotAndASolidStopsTheFireball()
    {
        ManagePlayer player = Player();
        player.gameObject.AddComponent<FireProjectile>().projectilePrefab = FireBallPrefab();
        // With no fireballs nothing is fired over 30 frames; setting myFireBalls to 1 makes a
        // fireball appear on the next frame without another FireFireBall call.
        player.FireFireBall();
        for (int i = 0; i < 30; i++)
            Engine.Frame();
        Assert.Null(GameObject.Find("FireBall(Clone)"));

        UIManager.myFireBalls = 1;
        Engine.Frame();
        GameObject ball = GameObject.Find("FireBall(Clone)");
        // An untagged object on the default layer leaves the ball in flight; one on layer 9, the
        // Solid layer Player() uses for ground, removes it.
        ball.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("Bush")));
        Assert.NotNull(GameObject.Find("FireBall(Clone)"));
        ball.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("Wall") { layer = 9 }));
        Assert.Null(GameObject.Find("FireBall(Clone)"));
    }

    [Fact]
    public void EnemyContactKillsThePlayerAndStopsItsInput()
    {
        UIManager ui = Hud();
        ManagePlayer player = Player();
        player.gameObject.AddComponent<PlayerCollisions>();
        Engine.Frame();

        // After enemy contact and five frames, the player is dead and its input gives no x
        // velocity. The end panel says it lost and shows only the restart button. The console
        // output counts at most one interstitial.
        player.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("Enemy") { tag = "Enemy" }));
        Engine.HoldAxis("Horizontal", 1);
        player.MoveRight();
        for (int i = 0; i < 5; i++)
            Engine.Frame();

        Assert.True(AnimatorOf(player).GetBool("isdead"));
        Assert.Equal("You lost !", ui.txtEnd.text);
        Assert.True(ui.levelEndPanel.activeSelf && ui.btnRestart.gameObject.activeSelf);
        Assert.False(ui.btnGoToNextLevel.gameObject.activeSelf || ui.btnShowAds.gameObject.activeSelf || ui.btnGoToShop.gameObject.activeSelf);
        Assert.Equal(0, VelocityOf(player).x);
        Assert.InRange(AdsShown, 0, 1);
    }

    [Fact]
    public void SpikesKillAndTilesFreezeThePlayer()
    {
        ManagePlayer player = Player();
        player.gameObject.AddComponent<PlayerCollisions>();
        Tiles tiles = Make<Tiles>("Tiles");
        Engine.Frame();

        // Touching the tiles sets canMove to false; a Spike-tagged collision then marks the player
        // dead and starts the isdead animation.
        tiles.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(player.gameObject));
        Assert.False(ManagePlayer.canMove);
        player.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("Spike") { tag = "Spike" }));
        Assert.True(UIManager.bPlayerIsDead);
        Assert.True(AnimatorOf(player).GetBool("isdead"));
    }

    static GameObject FireBallPrefab()
    {
        // Instances of this prefab are named FireBall(Clone), the name the tests find them by.
        GameObject prefab = Engine.Prefab("FireBall");
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<FireBall>();
        return prefab;
    }
}
