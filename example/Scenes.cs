/*
 * Builds the named scenes for the host and the tests. Load picks a builder by name and optionally
 * saves the level. It then removes the previous scene's objects, makes the kept Adsmanager object
 * on the first load only, and runs the builder. Last, it runs one engine frame, so every active
 * and enabled behaviour has run Start before Load returns. Builders create objects through Obj, At
 * and Add and fill the fields the game's scripts read. Behaviours left disabled here get no Start
 * until game code enables them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds each scene's objects as its scene file would, then runs the scene's
/// first frame. The Adsmanager object is made once and kept across loads.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Keys are the only scene names that can be built. A request for any other scene, such as
    /// LevelSelector or Day_Scene, makes Load return false.
    /// </summary>
    static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>
    {
        ["MainMenu"] = MainMenu,
        ["Shop"] = Shop,
        ["auto_tracks"] = AutoTracks,
    };

    /// <summary>
    /// With a level, the saved "Level" is set first, as the level selector would. Returns false for
    /// a scene that is not built here.
    /// </summary>
    public static bool Load(string scene, int level = -1)
    {
        // An unknown scene returns before anything changes, so the current scene and the saved
        // level stay as they were.
        if (!builders.TryGetValue(scene, out var build))
        {
            return false;
        }
        // Any negative level leaves the saved Level alone, which is how a restart reloads the
        // level last saved.
        if (level >= 0)
        {
            PlayerPrefs.SetInt("Level", level);
        }
        Engine.Clear();
        // The static instance stays set after the first load, because its object is kept through
        // Engine.Clear.
        if (Adsmanager.instance == null)
        {
            // Add runs Awake at once, which sets Adsmanager.instance, and the object is then
            // marked to survive Clear.
            UnityEngine.Object.DontDestroyOnLoad(Add<Adsmanager>("Adsmanager").gameObject);
        }
        build();
        // The frame comes after the builder, so Start methods see every field already filled.
        Engine.Frame();
        return true;
    }

    /// <summary>
    /// The new object joins the current scene at once. When it is built inactive, FindObjectOfType
    /// does not see it.
    /// </summary>
    static GameObject Obj(string name, bool active = true)
    {
        var obj = new GameObject(name);
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// Places the object at (x, 0, z); At("Spawn point2", 200f, 0f) stands at (200, 0, 0).
    /// </summary>
    static GameObject At(string name, float x, float z)
    {
        var obj = Obj(name);
        obj.transform.position = new Vector3(x, 0f, z);
        return obj;
    }

    static T Add<T>(string name, bool active = true) where T : Component, new()
    {
        return Obj(name, active).AddComponent<T>();
    }

    static void MainMenu()
    {
        var menu = Obj("Menu");
        menu.AddComponent<LoadingBeforeMenu>().loadingBar = menu.AddComponent<Image>();
        // Built disabled, so the first frame does not start it; LoadingBeforeMenu turns it on once
        // its bar has filled.
        menu.AddComponent<MenuManager>().enabled = false;
        Add<ModeSelection>("Mode buttons");
        Add<GamePlay>("Vehicle buttons");
    }

    static void Shop()
    {
        var shop = Add<InAppPurchase>("Shop");
        shop.vehicles = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Built with inScene false, these are prefabs outside the scene, so only the copy the
            // shop instantiates can be found by tag.
            shop.vehicles[i] = new GameObject("Vehicle" + i, false) { tag = "Player" };
        }
        // Prices by vehicle index: vehicle 0 costs 0 and shows as "Free", and vehicle 1 costs 500.
        shop.Values = new[] { 0, 500, 1000, 1500 };
        shop.point = At("Vehicle point", 0f, 0f).transform;
        shop.nextButton = Obj("Next button");
        shop.BackButton = Obj("Back button");
        shop.Lock = Obj("Lock");
        shop.Shop = Obj("Shop button");
        shop.Buy = Obj("Buy button");
        shop.selectButtons = Obj("Select buttons");
        shop.vehiclePriceText = Add<Text>("Price text");
        shop.notEnoughCoinsPanel = Obj("Not enough coins panel");
        shop.videoNotAvailablePopup = Obj("Video not available popup");
        shop.coinWonPopup = Obj("Coin won popup");
        shop.clickSound = new AudioClip { name = "click" };
        Add<MoneyManagement>("Coins").moneyText = Add<Text>("Coins text");
    }

    static void AutoTracks()
    {
        // GameManager, PlayerActive, CLProgress, CuScene and AudioSource share one object, so each
        // can be reached from the others with GetComponent.
        var manager = Add<GameManager>("GameManager");
        var players = manager.gameObject.AddComponent<PlayerActive>();
        manager.gameObject.AddComponent<CLProgress>();
        var cutScene = manager.gameObject.AddComponent<CuScene>();
        // The cutscene starts disabled and inactive, and level 4 turns it on.
        cutScene.enabled = false;
        cutScene.CutSceneData = new[] { Obj("Cutscene camera", false), Obj("Cutscene truck", false) };
        manager.gameObject.AddComponent<AudioSource>();
        manager.HornSound = new AudioClip { name = "horn" };
        manager.Levels = new GameObject[10];
        manager.PlayerSpawnPosition = new Transform[10];
        for (int i = 0; i < 10; i++)
        {
            // All ten levels start inactive, so only the level the game activates is shown. Spawn
            // point i sits 100 units along x from the previous one.
            manager.Levels[i] = Obj("Level" + i, false);
            manager.PlayerSpawnPosition[i] = At("Spawn point" + i, 100f * i, 0f).transform;
        }
        // Only six parking positions exist, indexes 0 to 5, all at z = 50.
        manager.ParkingPosition = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            manager.ParkingPosition[i] = At("Parking position" + i, 100f * i, 50f);
        }
        manager.ParkingObj = new[] { Obj("Parking marker0", false).transform, Obj("Parking marker1", false).transform };
        players.Players = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            var vehicle = Obj("Vehicle" + i);
            vehicle.tag = "Player";
            vehicle.AddComponent<Rigidbody>();
            // The countdown stays off until InfoOK enables it on the chosen vehicle.
            vehicle.AddComponent<SetTimer>().enabled = false;
            vehicle.AddComponent<RCC_CarControllerV3>();
            vehicle.AddComponent<RCC_CameraConfig>();
            // The success view is each vehicle's first child, which is what GetChild(0) returns.
            Obj("Success view" + i, false).transform.SetParent(vehicle.transform);
            players.Players[i] = vehicle;
        }
        manager.RCCCamera = Add<RCC_Camera>("RCC camera").gameObject;
        // All panels start hidden, and the game's scripts show them as the level proceeds.
        manager.InfoBox = Add<Image>("Info panel", false);
        manager.PauseBox = Add<Image>("Pause panel", false);
        manager.FailedBox = Add<Image>("Failed panel", false);
        manager.SuccessBox = Add<Image>("Success panel", false);
        manager.SkipBox = Add<Image>("Skip panel", false);
        manager.RateBox = Add<Image>("Rate panel", false);
        manager.RccControlspopup = Add<Image>("Controls panel", false);
        manager.InfoText = Add<Text>("Info text");
        manager.HealthText = Add<Text>("Health text");
        manager.ScoreText = Add<Text>("Score text");
        manager.ButonsCanvas = Add<Canvas>("Buttons canvas");
        manager.RCCCanvas = Add<Canvas>("RCC canvas");
        // The three control choices stay hidden until the controls popup shows them.
        manager.ControlsButto = new[]
        {
            Add<Button>("Steering wheel button", false),
            Add<Button>("Left right button", false),
            Add<Button>("Tilt button", false),
        };
        manager.ParkingFill = Add<Image>("Parking fill");
    }
}
