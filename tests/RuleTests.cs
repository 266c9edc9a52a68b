/*
 * Drives scenes through the GameTest helpers to check the game's rules: it seeds static state in
 * GameManager and LevelManager and the faked Input, loads a scene, steps frames, and asserts on
 * component fields, static state and the scene objects that appear. Static progress such as level
 * and score is written before Load, so the scene starts from those values. Input is set before
 * Engine.Frame, so each frame reads it.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and guards the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void Locked_level_does_nothing_and_a_touch_on_level_1_goes_by_the_help_screen()
    {
        // With level[0] at 1, the click at x -2 is expected to hit a locked entry, so after 30
        // frames the loaded scene is still LevelSelect.
        GameManager.level[0] = 1;
        Load("LevelSelect");
        Scenes.Click(new Vector3(-2, 21, 0));
        Engine.Frame(30);
        Assert.Equal("LevelSelect", Application.loadedLevelName);

        // Touch is only read once the platform is Android. The touch at x -30 picks level 1, which
        // sets currentLevel to 1 and loads helpScreen instead of the level.
        Application.platform = RuntimePlatform.Android;
        TouchAt(new Vector3(-30, 21, 0));
        Engine.Frame(25);
        Assert.Equal(1, GameManager.currentLevel);
        AssertLoading("helpScreen");
    }

    [Fact]
    public void Input_against_the_wheels_turn_brakes_and_space_brakes_the_rear_wheels()
    {
        Load("Level1");
        carMotor car = Car;
        WheelCollider rear = car.wheels[0].collider, front = car.wheels[1].collider;
        // Both wheels turn forward at 100 rpm, so a Vertical of -1 works against them and each
        // wheel gets breakPower as brake torque.
        rear.rpm = front.rpm = 100;
        Input.axes["Vertical"] = -1;
        Engine.Frame();
        Assert.Equal(car.breakPower, rear.brakeTorque);
        Assert.Equal(car.breakPower, front.brakeTorque);

        // Forward throttle with Space held sets the rear brake to the asserted 2300 and releases
        // the front to 0.
        Input.axes["Vertical"] = 1;
        Input.keys.Add(KeyCode.Space);
        Engine.Frame();
        Assert.Equal(2300, rear.brakeTorque);
        Assert.Equal(0, front.brakeTorque);
    }

    [Fact]
    public void Gears_shift_one_step_a_tick_with_engine_power_and_stay_within_the_gears()
    {
        Load("Level1");
        carMotor car = Car;
        WheelCollider rear = car.wheels[0].collider;
        Input.axes["Vertical"] = 1;
        // At rear rpm 2000, two frames give power*gears[1], one step up from gears[0]. Ten more
        // frames end at gears[3] and go no higher.
        rear.rpm = 2000;
        Engine.Frame(2);
        Assert.Equal(car.power * car.gears[1], rear.motorTorque);
        Engine.Frame(10);
        Assert.Equal(car.power * car.gears[3], rear.motorTorque);
        // With rpm 0, ten frames bring the torque back down to gears[0].
        rear.rpm = 0;
        Engine.Frame(10);
        Assert.Equal(car.power * car.gears[0], rear.motorTorque);
    }

    [Fact]
    public void Tilt_turns_the_car_from_the_axis_or_from_the_android_acceleration()
    {
        Load("Level1");
        Rigidbody body = Car.rigidbody;
        // A Horizontal of 0.5 gives a z torque of 50000. On Android, an acceleration x of -0.25
        // gives 25000: the same size per unit, with the opposite sign to the axis.
        Input.axes["Horizontal"] = 0.5f;
        Engine.Frame();
        Assert.Equal(50000, body.torque.z);

        Application.platform = RuntimePlatform.Android;
        Input.acceleration = new Vector3(-0.25f, 0, 0);
        Engine.Frame();
        Assert.Equal(25000, body.torque.z);
    }

    [Fact]
    public void On_mobile_the_accel_and_brake_buttons_give_the_throttle()
    {
        Load("Level1");
        carMotor car = Car;
        // forMobile moves the throttle onto on-screen buttons. Accel gives +power*gears[0] and
        // Brake gives its negative, both still in first gear.
        car.forMobile = true;
        Press(Scenes.Center("Accel"));
        Engine.Frame();
        Assert.Equal(car.power * car.gears[0], car.wheels[0].collider.motorTorque);
        Press(Scenes.Center("Brake"));
        Engine.Frame();
        Assert.Equal(-car.power * car.gears[0], car.wheels[0].collider.motorTorque);
    }

    [Fact]
    public void Empty_tank_stops_the_race_once_and_never_after_the_flag()
    {
        Load("Level1");
        carMotor car = Car;
        GameObject noGas = Manager.NoMoreGazMenu;
        Input.axes["Vertical"] = 1;
        // With 0.5 fuel left and throttle held, one frame shows the no-gas menu, stops the race
        // and cuts the motor torque.
        car.gazoline = 0.5f;
        Engine.Frame();
        Assert.True(noGas.activeSelf);
        Assert.False(LevelManager.gameStarted);
        Assert.Equal(0, car.wheels[0].collider.motorTorque);

        // Hiding the menu and restarting the race must not raise it again.
        noGas.SetActive(false);
        LevelManager.gameStarted = true;
        Engine.Frame();
        Assert.False(noGas.activeSelf);

        // After the drive to x 40, an empty tank no longer opens the menu and the race stays
        // started.
        Load("Level1");
        DriveTo(40);
        Car.gazoline = 0.5f;
        Engine.Frame();
        Assert.False(Manager.NoMoreGazMenu.activeSelf);
        Assert.True(LevelManager.gameStarted);
    }

    [Fact]
    public void A_hop_under_fifty_milliseconds_neither_slows_time_nor_scores()
    {
        Load("Level1");
        carMotor car = Car;
        // Two frames high and two frames back down give no slow motion, no air score and no
        // AirTime object.
        car.transform.position = new Vector3(0, 10, 0);
        Engine.Frame(2);
        car.transform.position = new Vector3(0, 1, 0);
        Engine.Frame(2);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, car.GlobalAirTimeScore);
        Assert.Null(Find("AirTime"));
    }

    [Fact]
    public void A_fourth_star_leaves_the_hud_and_a_particule_object_starts_both_sparks()
    {
        Load("Level1");
        // Starting from 3 stars, the drive to x 20 adds a fourth, and the Etoile1 texture then
        // reads stars_1.
        Car.Etoile = 3;
        DriveTo(20);
        Assert.Equal(4, Car.Etoile);
        Assert.Equal("stars_1", Find("Etoile1").guiTexture.texture.name);

        // The trigger at (50,1,0) has children at local y 2 and 3, so the first emitter should sit
        // at world (50,3,0) and, 60 frames later, the second at (50,4,0).
        GameObject sparks = new GameObject("Sparks") { tag = "Particule" };
        sparks.transform.position = new Vector3(50, 1, 0);
        sparks.AddComponent<BoxCollider>().isTrigger = true;
        for (int i = 0; i < 2; i++)
        {
            GameObject point = new GameObject("Point");
            point.transform.parent = sparks.transform;
            point.transform.localPosition = new Vector3(0, i + 2, 0);
        }
        DriveTo(50);
        Transform first = Find("SparksHit1(Clone)/Emitter").transform;
        Assert.Equal(new Vector3(50, 3, 0), first.position);
        Assert.True(first.particleSystem.isPlaying);
        Engine.Frame(60);
        Assert.Equal(new Vector3(50, 4, 0), Find("SparksHit2(Clone)/Emitter").transform.position);
    }

    [Fact]
    public void The_flag_keeps_the_better_record_and_ends_the_race_once()
    {
        // The stored level 4 and score 500 outlast a weaker run. Level index 1 unlocks, and 520
        // equals the seeded 500 plus 20.
        GameManager.level[0] = 4;
        GameManager.score[0] = 500;
        GameManager.score[5] = 20;
        Load("Level1");
        DriveTo(10);
        DriveTo(40);
        Assert.Equal(4, GameManager.level[0]);
        Assert.Equal(500, GameManager.score[0]);
        Assert.Equal(1, GameManager.level[1]);
        Assert.Equal(520, GameManager.GameScore);

        // Driving past the flag and back does not reopen the hidden end menu.
        Manager.EndMenu.SetActive(false);
        DriveTo(60);
        DriveTo(40);
        Assert.False(Manager.EndMenu.activeSelf);
    }

    [Fact]
    public void Continue_and_home_act_once_when_a_touch_and_the_mouse_come_together()
    {
        Load("Level1");
        Manager.EndMenu.SetActive(true);
        // A touch and a mouse press on Continue land together, and currentLevel 2 shows the level
        // advanced once.
        Input.touches = new[] { new Touch { position = Scenes.Center("Continue"), phase = TouchPhase.Began } };
        Press(Scenes.Center("Continue"));
        Assert.Equal(2, GameManager.currentLevel);

        // Leftover input is cleared so the reload does not start with a press.
        Input.touches = new Touch[0];
        Input.mouseButtons[0] = false;
        Load("Level1");
        Manager.PauseMenu.SetActive(true);
        Engine.Frame();
        Input.touches = new[] { new Touch { position = Scenes.Center("Home"), phase = TouchPhase.Began } };
        Press(Scenes.Center("Home"));
        // Destroying one Show(Clone) leaves none, which proves Home spawned only one.
        Object.DestroyImmediate(Find("Show(Clone)"));
        Assert.Null(Find("Show(Clone)"));
    }

    [Fact]
    public void Continue_after_level_30_goes_to_the_end_of_the_game()
    {
        // currentLevel is set before Load, so Continue treats this as level 30.
        GameManager.currentLevel = 30;
        Load("Level30");
        Manager.EndMenu.SetActive(true);
        Press(Scenes.Center("Continue"));
        Assert.Equal("EndGame", GameManager.levelToLoad);
    }

    [Fact]
    public void Camera_pan_stays_within_its_positions_and_each_end_hides_one_arrow()
    {
        // On Android the right arrow starts hidden. After TouchAt on ToRight with 3, cpos reads 2,
        // and 60 frames later the camera rests at x 180 with the left arrow hidden. ToLeft brings
        // cpos back to 0.
        ScreenCamSwitcher switcher = CamPan();
        Application.platform = RuntimePlatform.Android;
        Engine.Frame();
        Assert.False(switcher.rightbt.activeSelf);
        TouchAt(Scenes.Center("ToRight"), 3);
        Assert.Equal(2, switcher.cpos);
        Engine.Frame(60);
        Assert.Equal(new Vector3(180, 0, 0), switcher.cam.transform.position);
        Assert.False(switcher.leftbt.activeSelf);
        Assert.True(switcher.rightbt.activeSelf);
        TouchAt(Scenes.Center("ToLeft"), 3);
        Assert.Equal(0, switcher.cpos);
    }
}
