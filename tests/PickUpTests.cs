using UnityEngine;
using Xunit;

public class PickUpTests : SceneTest
{
    [Fact]
    public void RingTouchedByThePlayerCountsAndLeavesTheScene()
    {
        var player = new GameObject("Player") { tag = "Player" };
        Collider2D body = player.AddComponent<Collider2D>();
        new GameObject("Ring").AddComponent<Ring>();
        Engine.Frame();

        GameObject.Find("Ring").SendMessage("OnTriggerEnter2D", body);
        Engine.Frame();

        Assert.Equal(1, UIManager.myRings);
        Assert.Null(GameObject.Find("Ring"));
    }
}
