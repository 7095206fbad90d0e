/*
 * Tests cover the enemy that walks and turns by its sight line, the moving platform, both camera
 * followers and PathDefinition's point walker, each built from named objects with SceneTest
 * helpers and advanced with Engine.Frame. Enemy gives a right-facing enemy whose x scale sign is
 * its facing, with a sight line one unit ahead; Wall puts a Solid-layer collider at a chosen x.
 * Walk collects point names from GetPathEnumerator so the visiting order can be compared as one
 * string.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest
{
    [Fact]
    public void EnemyWalksItsWayAndTurnsWhenItSeesASolid()
    {
        // With the wall at x 5, beyond the one-unit sight line, the enemy walks right at 0.04 (to
        // 4 places).
        LookForward enemy = Enemy();
        GameObject wall = Wall(5);
        Engine.Frame();
        Assert.Equal(0.04f, VelocityOf(enemy).x, 4);

        // One frame with the wall on the sight line, then another with it away, leaves the enemy
        // facing left at x scale -0.08 and walking at -0.04.
        wall.transform.position = new Vector3(1, 0, 0);
        Engine.Frame();
        wall.transform.position = new Vector3(5, 0, 0);
        Engine.Frame();
        Assert.Equal(-0.08f, enemy.transform.localScale.x);
        Assert.Equal(-0.04f, VelocityOf(enemy).x, 4);
    }

    [Fact]
    public void EnemyThatNeedsNoCollisionTurnsWhenItsSightLineIsClear()
    {
        LookForward enemy = Enemy();
        // With needsCollision false the rule is reversed: a wall in sight keeps the facing, and a
        // clear sight line turns the enemy.
        enemy.needsCollision = false;
        GameObject wall = Wall(1);
        Engine.Frame();
        Assert.Equal(0.08f, enemy.transform.localScale.x);

        wall.transform.position = new Vector3(5, 0, 0);
        Engine.Frame();
        Assert.Equal(-0.08f, enemy.transform.localScale.x);
    }

    [Fact]
    public void PlatformCarriesThePlayerWhileTouchingAndTurnsAtASolid()
    {
        MovingPlatform mover = Make<MovingPlatform>("MovingPlatform");
        mover.platform = At("platform");
        mover.start = At("start", 0, 0);
        mover.end = At("end", 10, 0);
        // The speeds are private fields, set by reflection; from (0,0) to (10,0) at x speed 2, a
        // 0.5 s frame moves the platform to x 1 and y stays 0.
        Serialize(mover, "movingSpeedx", 2f);
        Serialize(mover, "movingSpeedy", 5f);
        GameObject player = At("Player", 0, 1);
        player.tag = "Player";
        Engine.Frame(0.5f);
        Assert.Equal(1, mover.platform.transform.position.x);
        Assert.Equal(0, mover.platform.transform.position.y);

        // While the player touches the platform it is carried along: the platform goes from 1 to 2
        // and the player from 0 to 1. After the exit, the player stays at 1 while the platform
        // moves on to 3.
        mover.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(player));
        Engine.Frame(0.5f);
        Assert.Equal(1, player.transform.position.x);
        mover.gameObject.SendMessage("OnCollisionExit2D", new Collision2D(player));
        Engine.Frame(0.5f);
        Assert.Equal(1, player.transform.position.x);

        // A Solid-tagged collision turns the platform back, so the next 0.5 s frame takes it from
        // 3 to 2.
        mover.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("Rock") { tag = "Solid" }));
        Engine.Frame(0.5f);
        Assert.Equal(2, mover.platform.transform.position.x);
    }

    [Fact]
    public void CameraKeepsTheTargetsXAndYAndItsOwnZ()
    {
        GameObject target = At("Player", 3, 4);
        Camera camera = Make<Camera>("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.gameObject.AddComponent<CameraFollow>().target = target;
        Engine.Frame();

        target.transform.position = new Vector3(5, 6, 0);
        Engine.Frame();

        // The camera takes the target's x and y but keeps its own z of -10.
        Assert.Equal(new Vector3(5, 6, -10), camera.transform.position);
    }

    [Fact]
    public void MapBackgroundMovesToTheHeroWhenTheNextLevelAsksForIt()
    {
        // GoToNextLevel is called before the map objects exist. On the first frame the background
        // takes the hero's y of 7 and keeps its x of 3. It doesn't follow the hero down to y 2,
        // and the flag is false at the end.
        GlobalData.bSetMapBackgroundImage = false;
        Hud().GoToNextLevel();
        GameObject hero = At("img_hero", 0, 7);
        GameObject background = At("background", 3, 0);
        MapCameraFollow follow = Make<MapCameraFollow>("Main Camera");
        follow.target = hero;
        follow.imgBackground = background;

        Engine.Frame();
        hero.transform.position = new Vector3(0, 2, 0);
        Engine.Frame();

        Assert.Equal(3, background.transform.position.x);
        Assert.Equal(7, background.transform.position.y);
        Assert.False(GlobalData.bSetMapBackgroundImage);
    }

    [Fact]
    public void VerticalPlatformTravelsAtItsOwnSpeed()
    {
        MovingPlatform mover = Make<MovingPlatform>("MovingPlatform");
        mover.platform = new GameObject("platform");
        mover.start = At("start", 0, 0);
        mover.end = At("end", 0, 10);
        Serialize(mover, "movingSpeedx", 1f);
        // From (0,0) to (0,10) at y speed 2, a 0.5 s frame reaches y 1 and x stays 0.
        Serialize(mover, "movingSpeedy", 2f);

        Engine.Frame(0.5f);

        Assert.Equal(0, mover.platform.transform.position.x);
        Assert.Equal(1, mover.platform.transform.position.y);
    }

    [Fact]
    public void PathWalksItsPointsBackAndForth()
    {
        PathDefinition path = Make<PathDefinition>("Path");
        path.Points = new[] { At("p0").transform, At("p1", 1).transform, At("p2", 2).transform };

        // The enumerator runs to the last point and back without repeating the end points: p0 p1
        // p2 p1 p0 p1; OnDrawGizmos must also run without throwing.
        Assert.Equal("p0 p1 p2 p1 p0 p1", Walk(path, 6));
        path.OnDrawGizmos();
    }

    [Fact]
    public void PathOfOnePointRepeatsItAndOfNoneYieldsNothing()
    {
        PathDefinition path = Make<PathDefinition>("Path");
        path.Points = new[] { At("p0").transform };
        // A single point repeats forever, while an empty or null Points array ends the walk at
        // once and gizmo drawing still doesn't throw.
        Assert.Equal("p0 p0 p0", Walk(path, 3));

        path.Points = new Transform[0];
        Assert.False(path.GetPathEnumerator().MoveNext());
        path.Points = null;
        Assert.False(path.GetPathEnumerator().MoveNext());
        path.OnDrawGizmos();
    }

    static string Walk(PathDefinition path, int steps)
    {
        IEnumerator<Transform> walk = path.GetPathEnumerator();
        var names = new List<string>();
        // The walk stops after the given number of steps or when the enumerator ends, whichever
        // comes first.
        for (int i = 0; i < steps && walk.MoveNext(); i++)
            names.Add(walk.Current.name);
        return string.Join(" ", names);
    }

    /// <summary>An enemy facing right, its sight line one unit ahead.</summary>
    static LookForward Enemy()
    {
        GameObject enemy = At("Enemy");
        // The enemy faces right because its x scale is positive; turning flips it to -0.08.
        enemy.transform.localScale = new Vector3(0.08f, 0.08f, 1);
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<MoveForward>();
        LookForward look = enemy.AddComponent<LookForward>();
        look.sightStart = At("sightStart").transform;
        look.sightEnd = At("sightEnd", 1).transform;
        // Both sight points are parented to the enemy so they move with it.
        look.sightStart.parent = look.sightEnd.parent = enemy.transform;
        return look;
    }

    static GameObject Wall(float x)
    {
        Collider2D wall = Make<Collider2D>("Wall", x);
        // Only Solid-layer colliders count for the enemy's sight line in these tests.
        wall.gameObject.layer = LayerMask.NameToLayer("Solid");
        return wall.gameObject;
    }
}
