using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, fresh prefs and the scripts' statics at their start.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        PlayerPrefs.UseFile(Path.GetTempFileName());
        UIManager.myRings = UIManager.myFireBalls = UIManager.myLifes = 0;
        UIManager.bPlayerIsDead = UIManager.bFinishedLevel = UIManager.bFoundKey = false;
        ManagePlayer.canMove = true;
        ManagePlayer.canfire = false;
    }
}
