using UnityEngine;
using Xunit;

public class WorldTests : SceneTest
{
    [Fact]
    public void MapBackgroundMovesToTheHeroWhenTheNextLevelAsksForIt()
    {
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
        Serialize(mover, "movingSpeedy", 2f);

        Engine.Frame(0.5f);

        Assert.Equal(0, mover.platform.transform.position.x);
        Assert.Equal(1, mover.platform.transform.position.y);
    }
}
