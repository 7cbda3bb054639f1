/*
 * Runs the game's scripts in the scenes Scenes.Load builds and calls their button methods
 * directly. It checks which objects are active, the saved PlayerPrefs, Time.timeScale, the
 * requested scene and the engine's log. xUnit makes a new instance for each test, so the
 * constructor resets the static state before every one. Level and Shop load a scene and return its
 * main script. Frames advances the engine but never follows scene requests, so a requested scene
 * is only recorded and checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the game does, each part through the scenes as the example host builds them.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        // A test that pauses would otherwise leave a scale of 0, making deltaTime 0 and stopping
        // timers in the next test.
        Time.timeScale = 1f;
        Engine.Log.Clear();
        Advertisement.ready = null;
        SceneManager.requested = null;
        // Static fields of the game's scripts outlive scene loads and tests, so the chosen vehicle
        // and the shop index go back to 0.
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

    /// <summary>
    /// First throws when no object has the name, which fails the test.
    /// </summary>
    static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);

    static GameManager Level(int level)
    {
        // A negative level keeps the saved Level, as a restart reload does.
        Scenes.Load("auto_tracks", level);
        return Object.FindObjectOfType<GameManager>();
    }

    [Fact]
    public void ControlsPopupStopsTimeAndEachChoiceSetsItsOwnSteering()
    {
        var manager = Level(0);
        var settings = RCC_Settings.Instance;
        // The popup stops time with timeScale 0. Each control choice sets both RCC flags, hides
        // the popup and sets the scale back to 1.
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
        // Left-right control is the case where both steering flags are false.
        Assert.Equal((false, false), (settings.useSteeringWheelForSteering, settings.useAccelerometerForSteering));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LoadingBarFillsPastOneThenTurnsOnTheMenu()
    {
        Scenes.Load("MainMenu");
        var menu = Find("Menu");
        Assert.Equal(0f, menu.GetComponent<Image>().fillAmount);
        // Load already ran one frame, so after 581 frames the menu is still off. Ten more frames,
        // 591 in all, take the bar past one and switch the menu on.
        Frames(580);
        Assert.False(menu.GetComponent<MenuManager>().enabled);
        Frames(10);
        Assert.True(menu.GetComponent<Image>().fillAmount > 1f);
        Assert.True(menu.GetComponent<MenuManager>().enabled);
        Assert.False(menu.GetComponent<LoadingBeforeMenu>().enabled);
    }

    [Fact]
    public void ModeAndVehicleButtonsPickTheVehicleAndTheNextScene()
    {
        Scenes.Load("MainMenu");
        var modes = Object.FindObjectOfType<ModeSelection>();
        var vehicles = Object.FindObjectOfType<GamePlay>();
        // The mode is chosen first because the vehicle button reads ModeSelection.Modes. Mode 1
        // requests LevelSelector, mode 2 requests LevelSelectorOutdoor and mode 3 requests
        // MainScene. The button number sets count, starting at 0 for SelectPlayer1.
        modes.SelectMode(1);
        vehicles.SelectPlayer2();
        Assert.Equal((1, "LevelSelector"), (GamePlay.count, SceneManager.requested));
        modes.SelectMode(2);
        vehicles.SelectPlayer3();
        Assert.Equal((2, "LevelSelectorOutdoor"), (GamePlay.count, SceneManager.requested));
        modes.SelectMode(3);
        vehicles.SelectPlayer4();
        Assert.Equal((3, "MainScene"), (GamePlay.count, SceneManager.requested));
    }

    [Fact]
    public void AModeOtherThanOneToThreeLoadsNoScene()
    {
        Scenes.Load("MainMenu");
        // Mode 4 is outside 1 to 3, so the vehicle button requests no scene.
        Object.FindObjectOfType<ModeSelection>().SelectMode(4);
        Object.FindObjectOfType<GamePlay>().SelectPlayer1();
        Assert.Equal(0, GamePlay.count);
        Assert.Null(SceneManager.requested);
    }

    [Fact]
    public void LevelStartShowsTheSavedLevelWithTheChosenVehicleAtItsSpawn()
    {
        // 700 coins should show in ScoreText, and count 1 picks Vehicle1 before the level's first
        // frame reads it.
        PlayerPrefs.SetInt("TotalScore", 700);
        GamePlay.count = 1;
        var manager = Level(2);
        var vehicle = Find("Vehicle1");
        Assert.Equal(new[] { manager.Levels[2] }, manager.Levels.Where(l => l.activeSelf));
        Assert.False(Find("Vehicle0").activeSelf);
        Assert.Same(vehicle.transform, manager.Player);
        Assert.Same(vehicle.transform, Object.FindObjectOfType<RCC_Camera>().playerCar);
        // Level 2's spawn point is at (200, 0, 0), so the chosen vehicle is moved there.
        Assert.Equal(manager.PlayerSpawnPosition[2].position, vehicle.transform.position);
        // Parking position 2 is at (200, 0, 50), and the first marker is placed there and shown.
        Assert.Equal(manager.ParkingPosition[2].transform.position, manager.ParkingObj[0].position);
        Assert.True(manager.ParkingObj[0].gameObject.activeSelf);
        Assert.Equal("Reach the point and atach the Oil Tanker", manager.InfoText.text);
        Assert.Equal(10f, vehicle.GetComponent<RCC_CameraConfig>().distance);
        Assert.Equal(100f, vehicle.GetComponent<RCC_CarControllerV3>().maxspeed);
        Assert.Equal("700", manager.ScoreText.text);
        // After the first frame the briefing is open and the driving controls stay hidden until
        // InfoOK.
        Assert.True(manager.InfoBox.gameObject.activeSelf);
        Assert.False(manager.ButonsCanvas.gameObject.activeSelf);
        Assert.False(manager.RCCCanvas.enabled);
    }

    [Fact]
    public void LevelFourStartsItsCutsceneAndShowsNoInfoBox()
    {
        // Level 4 opens its cutscene in place of the briefing box.
        var manager = Level(4);
        var cutScene = manager.GetComponent<CuScene>();
        Assert.True(cutScene.enabled);
        Assert.All(cutScene.CutSceneData, o => Assert.True(o.activeSelf));
        Assert.False(manager.InfoBox.gameObject.activeSelf);
    }

    [Fact]
    public void BriefingOkShowsAnAdBringsTheControlsBackAndStartsTheCountdown()
    {
        var manager = Level(2);
        // The ad is readied before InfoOK so that its interstitial can be seen in the log; showing
        // it logs the result and uses the ad up.
        Advertisement.ready = ShowResult.Finished;
        manager.InfoOK();
        Assert.Contains("ad video Finished", Engine.Log);
        Assert.False(manager.InfoBox.gameObject.activeSelf);
        Assert.True(manager.ButonsCanvas.gameObject.activeSelf);
        Assert.True(manager.RCCCanvas.enabled);
        var timer = manager.Player.GetComponent<SetTimer>();
        Assert.True(timer.enabled);
        // 220 seconds is level 2's countdown.
        Assert.Equal(220f, timer.TimerVal);
    }

    [Fact]
    public void TheCountdownFailsTheLevelAtZeroAndNotBefore()
    {
        var manager = Level(0);
        manager.InfoOK();
        var timer = manager.Player.GetComponent<SetTimer>();
        // With one second left and a sixtieth taken per frame, 59 frames leave about a sixtieth.
        // Two more frames reach zero, which fails the level and disables the timer.
        timer.TimerVal = 1f;
        Frames(59);
        Assert.False(manager.FailedBox.gameObject.activeSelf);
        Frames(2);
        Assert.True(manager.FailedBox.gameObject.activeSelf);
        Assert.False(timer.enabled);
    }

    [Fact]
    public void LevelNineSetsNoTimerAndMovesNoParkingMarker()
    {
        // Level 9 starts no countdown and leaves both parking markers at the origin and hidden.
        var manager = Level(9);
        manager.InfoOK();
        Assert.False(manager.Player.GetComponent<SetTimer>().enabled);
        Assert.All(manager.ParkingObj, p => Assert.Equal(new Vector3(), p.position));
        Assert.All(manager.ParkingObj, p => Assert.False(p.gameObject.activeSelf));
    }

    [Fact]
    public void PauseFreezesAndResumeGoesOnAndEscapeOpensThePauseBox()
    {
        var manager = Level(0);
        manager.InfoOK();
        manager.Pause();
        Assert.True(manager.PauseBox.gameObject.activeSelf);
        Assert.Equal(RigidbodyConstraints.FreezeAll, manager.Player.GetComponent<Rigidbody>().constraints);
        Assert.False(manager.Player.GetComponent<SetTimer>().enabled);
        Assert.False(manager.RCCCanvas.enabled);
        // The test sets the scale to 0 itself, so Resume's return to 1 can be seen.
        Time.timeScale = 0f;
        manager.Resume();
        Assert.False(manager.PauseBox.gameObject.activeSelf);
        Assert.Equal(RigidbodyConstraints.None, manager.Player.GetComponent<Rigidbody>().constraints);
        Assert.True(manager.Player.GetComponent<SetTimer>().enabled);
        Assert.True(manager.ButonsCanvas.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // The key is held for one frame only; GameManager's Update sees it during that frame and
        // pauses the game.
        Input.held.Add(KeyCode.Escape);
        Frames(1);
        Assert.True(manager.PauseBox.gameObject.activeSelf);
        Assert.Equal(RigidbodyConstraints.FreezeAll, manager.Player.GetComponent<Rigidbody>().constraints);
        Assert.False(manager.Player.GetComponent<SetTimer>().enabled);
    }

    [Fact]
    public void NoHealthFailsTheLevelOnceWithTheVehicleFrozen()
    {
        var manager = Level(0);
        manager.InfoOK();
        // No health with LowHealth set fails the level on the next Update. LowHealth is cleared,
        // so a second frame after hiding the box does not show it again.
        manager.PlayerHealth = 0;
        manager.LowHealth = true;
        Frames(1);
        Assert.True(manager.FailedBox.gameObject.activeSelf);
        Assert.False(manager.LowHealth);
        Assert.Equal(RigidbodyConstraints.FreezeAll, manager.Player.GetComponent<Rigidbody>().constraints);
        Assert.False(manager.Player.GetComponent<SetTimer>().enabled);
        manager.FailedBox.gameObject.SetActive(false);
        Frames(1);
        Assert.False(manager.FailedBox.gameObject.activeSelf);
    }

    [Fact]
    public void SkipWindowReplacesTheFailedBoxAndNoGoesBack()
    {
        var manager = Level(0);
        // Failing first, then the skip window, checks that the skip box replaces the failed box
        // while the vehicle stays frozen.
        manager.ShowFailedBox();
        manager.SkipWindow();
        Assert.False(manager.FailedBox.gameObject.activeSelf);
        Assert.True(manager.SkipBox.gameObject.activeSelf);
        Assert.Equal(RigidbodyConstraints.FreezeAll, manager.Player.GetComponent<Rigidbody>().constraints);
        // SkipYes only closes the skip box, while SkipNO goes back to the failed box.
        manager.SkipYes();
        Assert.False(manager.SkipBox.gameObject.activeSelf);
        manager.SkipWindow();
        manager.SkipNO();
        Assert.False(manager.SkipBox.gameObject.activeSelf);
        Assert.True(manager.FailedBox.gameObject.activeSelf);
    }

    [Fact]
    public void SuccessSavesTheScoreAndSwitchesTheSuccessCamera()
    {
        // A success adds 500 coins, so 100 becomes 600.
        PlayerPrefs.SetInt("TotalScore", 100);
        var manager = Level(0);
        manager.InfoOK();
        manager.ShowSuccessBox();
        Assert.True(manager.SuccessBox.gameObject.activeSelf);
        Assert.Equal(RigidbodyConstraints.FreezeAll, manager.Player.GetComponent<Rigidbody>().constraints);
        Assert.False(manager.Player.GetComponent<SetTimer>().enabled);
        Assert.Equal(600, PlayerPrefs.GetInt("TotalScore"));
        // The success view is the vehicle's first child. Turning it on hides the RCC camera, and
        // turning it off brings the camera back.
        var successView = manager.Player.GetChild(0).gameObject;
        manager.OnSuccessCam();
        Assert.True(successView.activeSelf);
        Assert.False(manager.RCCCamera.activeSelf);
        manager.OffSuccessCam();
        Assert.False(successView.activeSelf);
        Assert.True(manager.RCCCamera.activeSelf);
    }

    [Fact]
    public void LevelCompleteSavesTheNextLevelAndNextGoesToTheSelector()
    {
        var manager = Level(3);
        Advertisement.ready = ShowResult.Finished;
        // CLProgress saves the level plus one, so completing level 3 saves 4 and the next load
        // starts on level 4.
        manager.LevelComplete();
        Assert.Contains("ad video Finished", Engine.Log);
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));
        manager.SuccessNext();
        Assert.Equal("LevelSelector", SceneManager.requested);
        // Unlocked stays 0 after level 3 and becomes 1 only after level 9, the last of the ten
        // levels.
        Assert.Equal(0, PlayerPrefs.GetInt("Unlocked"));
        manager = Level(9);
        manager.SuccessNext();
        Assert.Equal("LevelSelector", SceneManager.requested);
        Assert.Equal(1, PlayerPrefs.GetInt("Unlocked"));
    }

    [Fact]
    public void HomeGoesToTheMenuAndRestartReloadsTheSavedLevel()
    {
        var manager = Level(5);
        // A skipped ad still goes home. The log holds exactly these two lines, which shows that
        // loading level 5 logged nothing.
        Advertisement.ready = ShowResult.Skipped;
        manager.Home();
        Assert.Equal(new[] { "ad video Skipped", "scene MainMenu" }, Engine.Log);
        Advertisement.ready = ShowResult.Finished;
        manager.Restart();
        Assert.Equal("auto_tracks", SceneManager.requested);
        Assert.Contains("ad video Finished", Engine.Log);
        // Restart only requests auto_tracks; loading with -1 keeps the saved 5, so ID is 5 and
        // Level5 is shown.
        manager = Level(-1);
        Assert.Equal(5, manager.ID);
        Assert.True(manager.Levels[5].activeSelf);
    }

    [Fact]
    public void RateUsOpensTheMarketAndHidesTheBox()
    {
        var manager = Level(0);
        manager.RateBox.gameObject.SetActive(true);
        manager.RateUs();
        // The market link is built from Constants.GAME_BUNDLE_ID.
        Assert.Contains("url market://details?id=com.example.cargo.driving", Engine.Log);
        Assert.False(manager.RateBox.gameObject.activeSelf);
        manager.RateBox.gameObject.SetActive(true);
        manager.NoRate();
        Assert.False(manager.RateBox.gameObject.activeSelf);
        manager.WingsPromo();
        Assert.StartsWith("url https://", Engine.Log.Last());
    }

    [Fact]
    public void HornPlaysTheHornClip()
    {
        Level(0).HornPlay();
        // The horn plays at volume scale 0.8, which PlayOneShot writes to the log.
        Assert.Contains("sound horn 0.8", Engine.Log);
    }

    static InAppPurchase Shop()
    {
        // The first frame runs the shop's Start with InAppPurchase.ID at 0, showing vehicle 0.
        Scenes.Load("Shop");
        return Object.FindObjectOfType<InAppPurchase>();
    }

    [Fact]
    public void ShopBrowsingShowsEachVehicleWithItsPriceAndButtons()
    {
        var shop = Shop();
        // After the shop's first frame vehicle 0's save is 3, the same value a bought vehicle
        // gets.
        Assert.Equal(3, PlayerPrefs.GetInt("Car0"));
        Assert.Equal("Free", shop.vehiclePriceText.text);
        Assert.True(shop.selectButtons.activeSelf);
        Assert.False(shop.Lock.activeSelf);
        shop.NextCar();
        Assert.Equal(1, InAppPurchase.ID);
        Assert.Equal("500", shop.vehiclePriceText.text);
        Assert.True(shop.Lock.activeSelf);
        Assert.True(shop.Buy.activeSelf);
        Assert.False(shop.selectButtons.activeSelf);
        Assert.True(shop.BackButton.activeSelf);
        // Only one Player-tagged object is in the scene after browsing, because the vehicle
        // prefabs are not scene objects and only one shown copy remains.
        Assert.Single(Engine.Objects, o => o.tag == "Player");
        shop.PrevCar();
        Assert.Equal(0, InAppPurchase.ID);
        Assert.False(shop.BackButton.activeSelf);
        // Escape in the shop requests MainMenu during the next frame's Update.
        Input.held.Add(KeyCode.Escape);
        Frames(1);
        Assert.Equal("MainMenu", SceneManager.requested);
    }

    [Fact]
    public void ShopNextAndBackStopAtTheEnds()
    {
        var shop = Shop();
        // Back at index 0 stays at 0, and five nexts stop at 3, the last of four vehicles, with
        // the next button hidden.
        shop.PrevCar();
        Assert.Equal(0, InAppPurchase.ID);
        for (int i = 0; i < 5; i++)
        {
            shop.NextCar();
        }
        Assert.Equal(3, InAppPurchase.ID);
        Assert.False(shop.nextButton.activeSelf);
        Assert.Equal("Vehicle3", GameObject.FindGameObjectWithTag("Player").name);
    }

    [Fact]
    public void BuyingWithEnoughCoinsOwnsTheVehicleAndPays()
    {
        // Vehicle 2 costs 1000, so 1200 coins leave 200, and the coins text shows the new total.
        PlayerPrefs.SetInt("TotalScore", 1200);
        var shop = Shop();
        shop.NextCar();
        shop.NextCar();
        shop.BuyCar();
        Assert.Equal(3, PlayerPrefs.GetInt("Car2"));
        Assert.Equal(200, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal("200", Find("Coins text").GetComponent<Text>().text);
        Assert.False(shop.Lock.activeSelf);
        Assert.True(shop.selectButtons.activeSelf);
    }

    [Fact]
    public void TooFewCoinsBuyNothingAndShowThePanel()
    {
        // 499 coins is one short of vehicle 1's 500, so nothing is bought and nothing is paid.
        PlayerPrefs.SetInt("TotalScore", 499);
        var shop = Shop();
        shop.NextCar();
        shop.BuyCar();
        Assert.True(shop.notEnoughCoinsPanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Car1"));
        Assert.Equal(499, PlayerPrefs.GetInt("TotalScore"));
        shop.NotEnoughCoinsPanelOff();
        Assert.False(shop.notEnoughCoinsPanel.activeSelf);
    }

    [Fact]
    public void SelectingAnOwnedVehicleSavesItAndLoadsTheLevelScene()
    {
        var shop = Shop();
        Advertisement.ready = ShowResult.Finished;
        shop.SelectCar();
        Assert.Contains("ad video Finished", Engine.Log);
        // Selecting owned vehicle 0 saves CarID 0 and requests Day_Scene after the interstitial.
        Assert.Equal(0, PlayerPrefs.GetInt("CarID"));
        Assert.Equal("Day_Scene", SceneManager.requested);
    }

    [Fact]
    public void ALockedVehicleIsNotSelected()
    {
        var shop = Shop();
        shop.NextCar();
        PlayerPrefs.SetInt("CarID", 0);
        // Vehicle 1 is locked, so selecting it requests no scene and leaves CarID at 0.
        shop.SelectCar();
        Assert.Null(SceneManager.requested);
        Assert.Equal(0, PlayerPrefs.GetInt("CarID"));
    }

    [Fact]
    public void AFinishedRewardedVideoGivesCoins()
    {
        var shop = Shop();
        shop.notEnoughCoinsPanel.SetActive(true);
        // A finished rewarded video adds 500 coins, shows the won popup and closes the
        // not-enough-coins panel.
        Advertisement.ready = ShowResult.Finished;
        shop.WatchVideo();
        Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal("500", Find("Coins text").GetComponent<Text>().text);
        Assert.True(shop.coinWonPopup.activeSelf);
        Assert.False(shop.notEnoughCoinsPanel.activeSelf);
        shop.coinWonPopupOff();
        Assert.False(shop.coinWonPopup.activeSelf);
    }

    [Fact]
    public void ASkippedFailedOrMissingRewardedVideoGivesNoCoins()
    {
        var shop = Shop();
        // null stands for no ready ad, and each of the three cases shows the not-available popup
        // and gives no coins.
        foreach (ShowResult? result in new ShowResult?[] { ShowResult.Skipped, ShowResult.Failed, null })
        {
            Advertisement.ready = result;
            shop.WatchVideo();
            Assert.True(shop.videoNotAvailablePopup.activeSelf);
            Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));
            shop.NotAvailablePopupOff();
            Assert.False(shop.videoNotAvailablePopup.activeSelf);
        }
    }
}
