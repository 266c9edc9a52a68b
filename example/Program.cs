using System;
using UnityEngine;

/// <summary>
/// Plays the game as Unity would: splash, Home, Play, LevelSelect, button 1, helpScreen, Level1, where
/// the host drives the car over a coin, a star, a fuel can and the flag, then Continue to Level2.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Install();
        Application.LoadLevel(0);
        Until(() => Application.loadedLevel == 1);
        Engine.Frame();
        Scenes.Click(Scenes.Center("Play"));
        Reach("LevelSelect");
        Scenes.Click(new Vector3(-30, 21, 0));
        Reach("Level1");

        carMotor car = GameObject.Find("Car").GetComponent<carMotor>();
        Input.axes["Vertical"] = 1;
        Until(() => GameObject.Find("EndMenu") != null, () => car.transform.position += new Vector3(0.25f, 0, 0));
        Input.axes["Vertical"] = 0;
        Console.WriteLine("Flag reached at " + car.transform.position + ": score " + LevelManager.score + ", stars " + car.Etoile
            + " (HUD " + GameObject.Find("Etoile1").guiTexture.texture.name + "), fuel " + car.gazoline);

        Scenes.Click(Scenes.Center("Continue"));
        Reach("Level2");
        Console.WriteLine("Level 1 recorded: level value " + GameManager.level[0] + " (stars + 1), score " + GameManager.score[0]
            + "; level 2 value " + GameManager.level[1] + "; total score " + GameManager.GameScore);
    }

    /// <summary>Runs frames until the game loads the scene, and one more in which it is built.</summary>
    static void Reach(string scene)
    {
        Until(() => Application.loadedLevelName == scene);
        Engine.Frame();
    }

    /// <summary>Runs frames until done, at most 100 s of game time.</summary>
    static void Until(Func<bool> done, Action eachFrame = null)
    {
        for (int frame = 0; !done(); frame++)
        {
            if (frame == 5000) throw new TimeoutException("the game did not get there");
            if (eachFrame != null) eachFrame();
            Engine.Frame();
        }
    }
}
