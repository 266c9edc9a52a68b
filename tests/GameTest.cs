using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep global state: one test at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        Scenes.Install();
        GameManager.level = new int[31];
        GameManager.score = new int[31];
        GameManager.GameScore = 0;
        GameManager.currentLevel = 1;
        GameManager.levelToLoad = null;
        LevelManager.score = 0;
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static carMotor Car { get { return Find("Car").GetComponent<carMotor>(); } }
    protected static LevelManager Manager { get { return Find("LevelManager").GetComponent<LevelManager>(); } }
    protected static EasyFontTextMesh Text(string name) { return Find(name).GetComponent<EasyFontTextMesh>(); }

    /// <summary>The game loads the scene; the next frame builds and starts it.</summary>
    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Engine.Frame();
    }

    /// <summary>The game goes to the scene through the "loading" scene.</summary>
    protected static void AssertLoading(string scene)
    {
        Assert.Equal(scene, GameManager.levelToLoad);
        Assert.Equal("loading", Application.loadedLevelName);
    }

    /// <summary>The mouse goes down at a point and stays held for a frame.</summary>
    protected static void Press(Vector3 at)
    {
        Input.mousePosition = at;
        Input.mouseButtons[0] = true;
        Engine.Frame();
    }

    /// <summary>Touches begin at a point for a frame.</summary>
    protected static void TouchAt(Vector3 at, int touches = 1)
    {
        Input.touches = Enumerable.Repeat(new Touch { position = at, phase = TouchPhase.Began }, touches).ToArray();
        Engine.Frame();
        Input.touches = new Touch[0];
    }

    /// <summary>The host moves the car, as there is no physics, and runs a frame.</summary>
    protected static void DriveTo(float x)
    {
        Car.transform.position = new Vector3(x, 1, 0);
        Engine.Frame();
    }

    /// <summary>A camera switcher with three positions and its two arrows.</summary>
    protected static ScreenCamSwitcher CamPan()
    {
        GameObject cam = new GameObject("Main Camera");
        ScreenCamSwitcher switcher = new GameObject("Switcher").AddComponent<ScreenCamSwitcher>();
        switcher.cam = cam.AddComponent<Camera>();
        switcher.camPos = new float[] { 0, 90, 180 };
        switcher.Bts = new GameObject("Arrows");
        // The arrow hidden at the first position is the one that steps back.
        switcher.leftbt = Arrow(switcher, "ToRight", "right", 0);
        switcher.rightbt = Arrow(switcher, "ToLeft", "left", 200);
        return switcher;
    }

    static GameObject Arrow(ScreenCamSwitcher switcher, string name, string direction, float x)
    {
        GameObject arrow = Scenes.Button(name, x, 0);
        arrow.transform.parent = switcher.Bts.transform;
        BtCamPan pan = arrow.AddComponent<BtCamPan>();
        pan.direction = direction;
        pan.camScript = switcher;
        return arrow;
    }
}
