using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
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
}
