// The game's scenes as the example host makes them, in place of Unity's scene files: for each scene the scripts
// load by name, only the objects, names, tags, components and field values that its scripts look up or use,
// prefabs included. No art: models, effects and sounds are empty named objects.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code. It also keeps the per-scene state that Host reads back: the
/// panel list and the slider action.
/// </summary>
public static class Scenes
{
    // The scene's panels and buttons, which the screen lists while shown, and its slider that the player drags.
    public static readonly List<GameObject> panels = new List<GameObject>();
    /// <summary>
    /// Null in every scene but SettingScene, which sets it. Host's slide command checks for null
    /// and prints that there is no slider.
    /// </summary>
    public static Action<float> slide;

    /// <summary>
    /// Each name here is what SceneManager.LoadScene is called with, spelled as the scripts load
    /// it. Host starts with "StartScene", so that entry must exist before Host.Start loads it.
    /// </summary>
    public static void Register()
    {
        Add("StartScene", StartScene);
        Add("CarChoser", CarChoser);
        Add("SettingScene", SettingScene);
        Add("HighScoreScene", HighScoreScene);
        Add("HelpScence", Back);
        Add("GameScene", GameScene);
    }

    /// <summary>
    /// Engine.Load removes every object and then runs this wrapper with Engine.loading set. So no
    /// Awake runs until the whole builder has finished and every field below is assigned. Clearing
    /// panels and slide first keeps the last scene's panels and slider out of the screen.
    /// PrefsManager and RevmobAdManager are made before the scene's own objects in every scene, so
    /// their Awake runs first.
    /// </summary>
    static void Add(string name, Action build) => SceneManager.scenes[name] = () =>
    {
        panels.Clear();
        slide = null;
        new GameObject("PrefsManager").AddComponent<PrefsManager>();
        new GameObject("RevmobAdManager").AddComponent<RevmobAdManager>();
        build();
    };

    /// <summary>
    /// Every panel goes into panels, so Show lists it by name whenever it is active in the
    /// hierarchy. Passing active: false makes it start hidden.
    /// </summary>
    static GameObject Panel(string name, string tag = "Untagged", bool active = true)
    {
        var panel = new GameObject(name) { tag = tag };
        panel.SetActive(active);
        panels.Add(panel);
        return panel;
    }

    static Text Label(string name, string text = "")
    {
        var label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// isTrigger decides what Host.Hit sends. If either side is a trigger, both get OnTriggerEnter
    /// and OnTriggerStay; otherwise both get OnCollisionEnter.
    /// </summary>
    static GameObject Contact(string name, string tag, bool isTrigger)
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.AddComponent<Collider>().isTrigger = isTrigger;
        return gameObject;
    }

    /// <summary>
    /// Makes one object per x, all with the same name, at (x, 0, 0). For example,
    /// Points("CarSpawnPoint", -15, -5, 5, 15) gives four transforms.
    /// </summary>
    static Transform[] Points(string name, params float[] xs) =>
        xs.Select(x => new GameObject(name) { transform = { position = new Vector3(x, 0f, 0f) } }.transform).ToArray();

    static void TotalCoins() => new GameObject("TotalCoins").AddComponent<TotalCoins>().totalCoinText = Label("totalCoinText");

    static void StartScene()
    {
        var menu = new GameObject("Menu").AddComponent<LoadLevel>();
        menu.loadingText = Label("loadingText", "Loading...").gameObject;
        menu.loadinTexttwo = Label("loadinTexttwo", "Get ready to race").gameObject;
        menu.diagonalPanel = Panel("diagonalPanel");
        menu.settinButton = Panel("settinButton");
        menu.buttonCoin = Panel("buttonCoin");
        menu.helpButton = Panel("helpButton");
        menu.title = Panel("title");
        TotalCoins();
    }

    // The back button of the help, settings and high score scenes: LoadLevel.LoadStartScene.
    static void Back()
    {
        // These are plain objects with no Text, so Show prints nothing for them.
        var back = new GameObject("BackButton").AddComponent<LoadLevel>();
        back.loadingText = new GameObject("loadingText");
        back.loadinTexttwo = new GameObject("loadinTexttwo");
    }

    static void CarChoser()
    {
        var choser = new GameObject("CarChoser").AddComponent<CarChoser>();
        // These six cars stay in the scene as untagged root objects; they are not prefabs.
        choser.carsToChoose = Enumerable.Range(0, 6).Select(i => new GameObject("Car" + i)).ToArray();
        choser.CenterPoint = Points("CenterPoint", 0f)[0];
        choser.RemotePoint = Points("RemotePoint", 100f)[0];
        choser.buttonSound = Clip("buttonSound");
        Panel("PanelCarChose", "PanelCarChose");
        Panel("PanelCarChose2", "PanelCarChose2");
        var graph = new GameObject("GraphManager").AddComponent<GraphManager>();
        graph.nameText = Label("nameText");
        graph.speedText = Label("speedText");
        graph.acceleration = Label("acceleration");
        graph.coinText = Label("coinText");
        Panel("Pick");
        Panel("Buy");
        TotalCoins();
    }

    static void SettingScene()
    {
        var settings = new GameObject("SettingSceneHandler").AddComponent<SettingSceneHandler>();
        // The four music and sound panels start hidden, so none is listed until a script activates
        // one.
        settings.MusicOff = Panel("MusicOff", active: false);
        settings.MusicOn = Panel("MusicOn", active: false);
        settings.SoundOff = Panel("SoundOff", active: false);
        settings.SoundOn = Panel("SoundOn", active: false);
        settings.SensitivityValue = Label("SensitivityValue");
        settings.SensitivitySlider = new GameObject("SensitivitySlider").AddComponent<Slider>();
        // Does what a drag would do: it sets the slider's value, then calls SetSensitivity. Host's
        // slide command runs this with its number.
        slide = value =>
        {
            settings.SensitivitySlider.value = value;
            settings.SetSensitivity();
        };
        Back();
    }

    static void HighScoreScene()
    {
        new GameObject("HighScoreSceneHandler").AddComponent<HighScoreSceneHandler>().HighScoreText = Label("HighScoreText");
        Back();
    }

    /// <summary>
    /// The three trigger pieces are children of the road. Engine.Prefab therefore takes them out
    /// along with it, and Instantiate copies them with it.
    /// </summary>
    static GameObject Road()
    {
        var road = new GameObject("Road");
        foreach (var tag in new[] { "RoadUnitCollider1", "SideFenceLeft", "SideFenceRight" })
            Contact(tag, tag, true).transform.parent = road.transform;
        return road;
    }

    static void GameScene()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0f, 6f, -12f);
        camera.AddComponent<CameraMove>();
        Contact("BackCarCollider", "BackCar", true);

        var player = new GameObject("PlayerGenerator");
        player.AddComponent<AudioSource>();
        var controller = player.AddComponent<PlayerController>();
        // One road stays in the scene at the origin. The second road becomes the prefab that every
        // RoadGenerator below shares.
        Road();
        var roadPrefab = Engine.Prefab(Road());
        roadPrefab.transform.position = new Vector3(0f, 0f, 700f);
        // Prefab takes each car out of the scene before Engine.Awake(0) runs, so the prefab's
        // components never get Awake; each copy gets it from Instantiate. These are the only
        // objects tagged Car in this scene. Host's default hit target therefore exists only once a
        // copy has been made.
        controller.playercar = Enumerable.Range(0, 6).Select(i =>
        {
            var car = Contact("Car" + i, "Car", false);
            var roadGenerator = car.AddComponent<RoadGenerator>();
            roadGenerator.roadPrefab = roadPrefab;
            roadGenerator.particleEffect = Engine.Prefab(new GameObject("Explosion"));
            roadGenerator.sideSparkPrefab = Engine.Prefab(new GameObject("Spark"));
            roadGenerator.carExplode = Clip("carExplode");
            roadGenerator.coinGot = Clip("coinGot");
            return Engine.Prefab(car);
        }).ToArray();
        controller.gameSound = Clip("gameSound");
        controller.brake = Clip("brake");
        controller.acceleration = Clip("acceleration");
        controller.speedLabel = Label("speedLabel");
        // This slider is not tied to slide, so the slide command has nothing to drag in this
        // scene.
        controller.slider = new GameObject("HealthSlider").AddComponent<Slider>();
        controller.healthValue = Label("healthValue");

        var game = new GameObject("GameController").AddComponent<GameController>();
        game.coins = Label("coins");
        game.timerLabel = Label("timerLabel");
        // These panels start active, so all three are listed until a script hides them.
        game.gameOver = Panel("GameOverPanel");
        game.playButton = Panel("PlayButton");
        game.pauseButton = Panel("PauseButton");
        Panel("PausePanel", "Panel");

        var coins = new GameObject("CoinGenerator").AddComponent<CoinGenerator>();
        coins.coin = Engine.Prefab(Contact("Coin", "Coin", true));
        // The component goes on the prefab, so each coin copy gets its own RotateForever with
        // angle 90.
        coins.coin.AddComponent<RotateForever>().angle = 90f;
        coins.healthIncreaser = Engine.Prefab(Contact("HealthBox", "AidBox", true));

        var traffic = new GameObject("CarTReeGenerator").AddComponent<EnemyCarGenerator>();
        traffic.EnemyCarPrefabs = Enumerable.Range(0, 6).Select(i =>
        {
            var car = Contact("EnemyCar" + i, "EnemyCar", false);
            // Even-numbered enemy cars get direction 1 and odd-numbered ones get -1. For example,
            // EnemyCar0 gets 1 and EnemyCar1 gets -1.
            car.AddComponent<EnemyCarController>().direction = i % 2 == 0 ? 1 : -1;
            car.AddComponent<DestroyEnemyCar>();
            return Engine.Prefab(car);
        }).ToArray();
        // Four car spawn points and six barrier points, spread evenly on x and mirrored about the
        // centre.
        traffic.carSpawnPoints = Points("CarSpawnPoint", -15f, -5f, 5f, 15f);
        traffic.barrierSpawnPoints = Points("BarrierSpawnPoint", -18f, -12f, -6f, 6f, 12f, 18f);
        // The road blocker is not a trigger, so a hit between it and a car sends OnCollisionEnter.
        traffic.roadBlockerPrefab = Engine.Prefab(Contact("RoadBlocker", "RoadBlocker", false));
        traffic.TreePrefabs = new[] { Engine.Prefab(new GameObject("Tree")), Engine.Prefab(new GameObject("Palm")) };

        new GameObject("OuterSurfaceGenerator").AddComponent<OuterSurfaceGenerator>().surfacePrefab = Engine.Prefab(new GameObject("Surface"));
    }
}
