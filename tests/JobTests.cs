using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of shared/PLAN.md, each through the scenes as the example host builds them.
/// </summary>
public class JobTests
{
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Engine.Log.Clear();
        Advertisement.ready = null;
        SceneManager.requested = null;
        GamePlay.count = 0;
        InAppPurchase.ID = 0;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);

    static GameManager Level(int level)
    {
        Scenes.Load("auto_tracks", level);
        return Object.FindObjectOfType<GameManager>();
    }

    [Fact]
    public void ControlsPopupStopsTimeAndEachChoiceSetsItsOwnSteering()
    {
        var manager = Level(0);
        var settings = RCC_Settings.Instance;
        manager.ShowRccControls();
        Assert.Equal(0f, Time.timeScale);
        Assert.All(manager.ControlsButto, b => Assert.True(b.gameObject.activeSelf));
        Assert.True(manager.RccControlspopup.gameObject.activeSelf);
        manager.SteeringControls();
        Assert.Equal((true, false), (settings.useSteeringWheelForSteering, settings.useAccelerometerForSteering));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(manager.RccControlspopup.gameObject.activeSelf);
        manager.ShowRccControls();
        manager.TiltControls();
        Assert.Equal((false, true), (settings.useSteeringWheelForSteering, settings.useAccelerometerForSteering));
        Assert.Equal(1f, Time.timeScale);
        manager.ShowRccControls();
        manager.LeftRightControls();
        Assert.Equal((false, false), (settings.useSteeringWheelForSteering, settings.useAccelerometerForSteering));
        Assert.Equal(1f, Time.timeScale);
    }
}
