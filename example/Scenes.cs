using System;
using UnityEngine;

/// <summary>
/// The host's part of Unity: builds each scene in code when the game loads it, with the objects and
/// fields the scripts expect, and holds the placeholder art and the BtContainer prefab in Resources.
/// The art is blank: textures stars_0..stars_4 and empty effects.
/// </summary>
public static class Scenes
{
    public static void Install()
    {
        for (int i = 0; i <= 4; i++) Resources.Add("stars_" + i, new Texture { name = "stars_" + i });
        foreach (string effect in new[] { "Show", "CFX2_Sparks_Source", "PickupStar", "SparksHit1", "SparksHit2" })
        {
            GameObject root = new GameObject(effect);
            root.AddComponent<ParticleSystem>();
            Child(root, "Emitter").AddComponent<ParticleSystem>();
            Resources.Add(effect, root);
        }
        Resources.Add("BtContainer", BtContainer());
        Engine.onLevelLoad = Build;
    }

    /// <summary>Scene names are compared without case, as Unity does.</summary>
    static void Build()
    {
        string scene = Application.loadedLevelName ?? (Application.loadedLevel == 0 ? "splash" : "Home");
        Console.WriteLine("[scene] " + scene);
        switch (scene.ToLowerInvariant())
        {
            case "splash": new GameObject("Splash").AddComponent<loadLevel>(); break;
            case "home": Home(); break;
            case "loading": new GameObject("Loading").AddComponent<DelayedLoad>(); break;
            case "levelselect": LevelSelect(); break;
            case "helpscreen": new GameObject("Help").AddComponent<DelayedHelpScreen>(); break;
            case "endgame": new GameObject("EndGame").AddComponent<HomeSimple>().Total = Text("Total"); break;
            default: Level(); break;
        }
    }

    static void Home()
    {
        BT_Play play = Button("Play", 400, 200).AddComponent<BT_Play>();
        play.SceneToLoad = "LevelSelect";
        play.ClickSound = play.gameObject.AddComponent<AudioSource>();
    }

    static void LevelSelect()
    {
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        new GameObject("SonClick").AddComponent<AudioSource>();
        new GameObject("Menu").AddComponent<MenuCreator>();
    }

    /// <summary>The level-select button prefab: its texts, the Locked sign, the base that rays hit, and the stars.</summary>
    static GameObject BtContainer()
    {
        GameObject root = new GameObject("BtContainer");
        root.AddComponent<BtSelect>();
        Child(root, "A_LevelText").AddComponent<EasyFontTextMesh>();
        Child(root, "ScoreText").AddComponent<EasyFontTextMesh>();
        Child(root, "Locked");
        Child(root, "BtBase").AddComponent<BoxCollider>().size = new Vector3(12, 18, 1);
        Child(root, "Stars").AddComponent<Renderer>();
        return root;
    }

    /// <summary>
    /// A level: a car on the ground with a coin, a star, a fuel can and the flag ahead of it, 10 units
    /// apart, the HUD, the camera, the menus and the LevelManager.
    /// </summary>
    static void Level()
    {
        Text("Message");
        Text("AirTime");
        new GameObject("Etoile1").AddComponent<GUITexture>();
        Box("Ground", new Vector3(400, -0.5f, 0), new Vector3(1000, 1, 20));
        string[] pickups = { "Coin", "etoile", "Gazoline", "drapo" };
        for (int i = 0; i < pickups.Length; i++) Box(pickups[i], new Vector3(10 * (i + 1), 1, 0), new Vector3(1, 1, 1)).isTrigger = true;

        GameObject body = new GameObject("Car");
        body.transform.position = new Vector3(0, 1, 0);
        body.AddComponent<BoxCollider>().size = new Vector3(3, 1, 2);
        carMotor car = body.AddComponent<carMotor>();
        car.body = body.AddComponent<Rigidbody>();
        car.gears = new float[] { 3, 2, 1.5f, 1 };
        car.wheels = new[] { Wheel(body, -1, true), Wheel(body, 1, false) };
        car.EngineSound = body.AddComponent<AudioSource>();
        car.CoinSound = body.AddComponent<AudioSource>();
        car.EtoileSound = body.AddComponent<AudioSource>();
        car.GazRefile = body.AddComponent<AudioSource>();
        car.Music = body.AddComponent<AudioSource>();
        car.checksound = body.AddComponent<AudioSource>();
        car.accelvalue = Button("Accel", 700, 0).AddComponent<AccelBt>();
        car.brakevalue = Button("Brake", 0, 0).AddComponent<BrakeBt>();

        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>().transform.position = new Vector3(0, 3, -10);
        camera.AddComponent<cameraController>().target = body.transform;

        LevelManager manager = new GameObject("LevelManager").AddComponent<LevelManager>();
        manager.car = car;
        manager.ScoreText = Text("Score");
        manager.PauseMenu = Menu("PauseMenu", Button("Resume", 300, 200).AddComponent<UnPauseBt>(), Button("Home", 300, 100).AddComponent<HomeBt>());
        manager.NoMoreGazMenu = Menu("NoGazMenu");
        manager.EndMenu = Menu("EndMenu", Button("Continue", 300, 200).AddComponent<Bt_Continue>(), Button("Restart", 300, 100).AddComponent<Bt_Restart>());
        car.levelmanager = manager;
    }

    static Wheels Wheel(GameObject body, float x, bool rear)
    {
        GameObject wheel = Child(body, rear ? "RearWheel" : "FrontWheel");
        wheel.transform.localPosition = new Vector3(x, -0.6f, 0);
        Wheels w = new Wheels { collider = wheel.AddComponent<WheelCollider>(), wheelPref = new GameObject("Tyre").transform };
        w.driveWheel = w.rearWheel = rear;
        w.steerWheel = !rear;
        w.collider.radius = 0.4f;
        w.collider.suspensionDistance = 0.2f;
        return w;
    }

    static BoxCollider Box(string name, Vector3 position, Vector3 size)
    {
        GameObject box = new GameObject(name) { tag = name };
        box.transform.position = position;
        BoxCollider collider = box.AddComponent<BoxCollider>();
        collider.size = size;
        return collider;
    }

    /// <summary>A menu starts hidden.</summary>
    static GameObject Menu(string name, params Component[] buttons)
    {
        GameObject menu = new GameObject(name);
        foreach (Component button in buttons) button.transform.parent = menu.transform;
        menu.SetActive(false);
        return menu;
    }

    /// <summary>An on-screen button: a GUITexture whose pixelInset is its rectangle.</summary>
    public static GameObject Button(string name, float x, float y)
    {
        GameObject button = new GameObject(name);
        button.AddComponent<GUITexture>().pixelInset = new Rect(x, y, 100, 50);
        return button;
    }

    static EasyFontTextMesh Text(string name)
    {
        return new GameObject(name).AddComponent<EasyFontTextMesh>();
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>A player's click at a screen point: the mouse goes down for a frame, then up for a frame.</summary>
    public static void Click(Vector3 at)
    {
        Input.mousePosition = at;
        Input.mouseButtons[0] = true;
        Engine.Frame();
        Input.mouseButtons[0] = false;
        Engine.Frame();
    }

    /// <summary>The centre of an on-screen button.</summary>
    public static Vector3 Center(string button)
    {
        Rect r = GameObject.Find(button).guiTexture.pixelInset;
        return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
    }
}
