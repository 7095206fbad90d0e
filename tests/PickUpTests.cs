/*
 * Tests fire OnTriggerEnter2D by hand on the ring, heart and key pickups and check the UIManager
 * counters, the key's door and whether each pickup has left the scene.
 */
using UnityEngine;
using Xunit;

public class PickUpTests : SceneTest
{
    [Fact]
    public void RingTouchedByThePlayerCountsAndLeavesTheScene()
    {
        var player = new GameObject("Player") { tag = "Player" };
        Collider2D body = player.AddComponent<Collider2D>();
        new GameObject("Ring").AddComponent<Ring>().pickUpSound = new AudioClip();
        Engine.Frame();

        GameObject.Find("Ring").SendMessage("OnTriggerEnter2D", body);
        Engine.Frame();

        Assert.Equal(1, UIManager.myRings);
        Assert.Null(GameObject.Find("Ring"));
    }

    [Fact]
    public void HeartAddsALifeAndKeyOpensItsDoor()
    {
        Collider2D player = Make<Collider2D>("Player");
        player.gameObject.tag = "Player";
        Make<Heart>("Heart");
        Animator door = Make<Animator>("Door");
        // The key gets the door's GameObject; collecting it sets that door's collectedKey animator
        // integer to 1 and UIManager.bFoundKey.
        Make<Key>("Key").myDoor = door.gameObject;
        Engine.Frame();

        GameObject.Find("Heart").SendMessage("OnTriggerEnter2D", player);
        GameObject.Find("Key").SendMessage("OnTriggerEnter2D", player);

        Assert.Equal(1, UIManager.myLifes);
        Assert.Equal(1, door.GetInteger("collectedKey"));
        Assert.True(UIManager.bFoundKey);
        Assert.Null(GameObject.Find("Heart"));
        Assert.Null(GameObject.Find("Key"));
    }

    [Fact]
    public void AnotherTagLeavesThePickUpWhereItIs()
    {
        Collider2D enemy = Make<Collider2D>("Enemy");
        enemy.gameObject.tag = "Enemy";
        Make<Ring>("Ring");
        Engine.Frame();

        // An Enemy-tagged collider doesn't count as the player, so the ring count stays 0 and the
        // ring stays in the scene.
        GameObject.Find("Ring").SendMessage("OnTriggerEnter2D", enemy);

        Assert.Equal(0, UIManager.myRings);
        Assert.NotNull(GameObject.Find("Ring"));
    }
}
