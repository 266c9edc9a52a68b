/*
 * Plays the game's scenes one frame at a time to check each job end to end. Every test starts from
 * the empty scene and reset statics that GameTest's constructor sets up. It then loads a scene or
 * builds objects by hand, sets Input fields and calls Engine.Frame to move time on. Last, it
 * asserts on scene objects and on the GameManager and LevelManager statics. Frame counts are
 * chosen to straddle a timer, so each test pins when a delayed step fires.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>One test a job, driven as a player drives the game.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void Splash_loads_build_index_1_after_five_seconds()
    {
        Application.LoadLevel(0);
        // After 250 frames build index 0 is still loaded, and the 251st frame switches to index 1,
        // so the switch is pinned to that exact frame.
        Engine.Frame(250);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Frame();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Play_button_goes_to_its_scene_through_loading_on_a_click_or_a_touch()
    {
        Load("Home");
        AudioSource click = Find("Play").GetComponent<AudioSource>();
        // Time is frozen first, so the later check that timeScale is 1 shows that the button
        // restores it.
        Time.timeScale = 0;
        Press(Scenes.Center("Play"));
        Assert.True(click.isPlaying);
        Assert.Equal(1, Time.timeScale);
        AssertLoading("LevelSelect");

        // Press leaves the button held, so it is released before the scene reloads. The second
        // half then checks the touch path on its own.
        Input.mouseButtons[0] = false;
        Load("Home");
        // Clearing levelToLoad makes the next assertion depend only on the touch.
        GameManager.levelToLoad = null;
        TouchAt(Scenes.Center("Play"));
        Assert.Equal("LevelSelect", GameManager.levelToLoad);
    }

    [Fact]
    public void Loading_scene_loads_the_level_to_load()
    {
        GameManager.levelToLoad = "Level3";
        Load("loading");
        Assert.Equal("Level3", Application.loadedLevelName);
    }

    [Fact]
    public void Level_select_grid_shows_31_buttons_with_locks_stars_and_scores()
    {
        // Button i reads level[i - 1] and score[i - 1]. Level 1 gets two stars and a score of 150.
        // Level 2 keeps its zeros, so it shows a lock, stars_0 and empty score text.
        GameManager.level[0] = 2;
        GameManager.score[0] = 150;
        Load("LevelSelect");
        for (int i = 1; i <= 31; i++) Assert.NotNull(Find(i.ToString()));
        Assert.Null(Find("32"));
        // The assertions pin the grid layout: button 31 at x 240 and button 6 at (-30, 1, 0).
        Assert.Equal(240, Find("31").transform.position.x);
        Assert.Equal(new Vector3(-30, 1, 0), Find("6").transform.position);

        Assert.Null(Find("1/Locked"));
        Assert.NotNull(Find("1/A_LevelText"));
        Assert.Equal("1", Text("1/A_LevelText").Text);
        Assert.Equal("stars_2", Find("1/Stars").renderer.material.mainTexture.name);
        Assert.Equal("150", Text("1/ScoreText").Text);

        Assert.NotNull(Find("2/Locked"));
        Assert.Null(Find("2/A_LevelText"));
        Assert.Equal("stars_0", Find("2/Stars").renderer.material.mainTexture.name);
        Assert.Equal("", Text("2/ScoreText").Text);
    }

    [Fact]
    public void Level_choice_loads_the_level_after_half_a_second()
    {
        // A level[1] of 1 unlocks button 2, which is the one the click at (-16, 21) hits, as the
        // currentLevel check of 2 confirms.
        GameManager.level[1] = 1;
        Load("LevelSelect");
        Scenes.Click(new Vector3(-16, 21, 0));
        Assert.Equal(2, GameManager.currentLevel);
        // The scene is unchanged for 24 frames after the click, and the 25th frame goes through
        // loading.
        Engine.Frame(24);
        Assert.Equal("LevelSelect", Application.loadedLevelName);
        Engine.Frame();
        AssertLoading("Level2");
    }

    [Fact]
    public void Help_screen_goes_to_level_1_after_six_seconds()
    {
        // currentLevel starts at 5 to show that the help screen resets it to 1.
        GameManager.currentLevel = 5;
        Load("helpScreen");
        // After 295 frames the help screen is still up, and it is gone within 10 more, so the
        // timer fires somewhere in that window.
        Engine.Frame(295);
        Assert.Equal("helpScreen", Application.loadedLevelName);
        Engine.Frame(10);
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Equal(1, GameManager.currentLevel);
    }

    [Fact]
    public void Throttle_drives_the_drive_wheels_and_burns_fuel()
    {
        Load("Level1");
        carMotor car = Car;
        Input.axes["Vertical"] = 1;
        Engine.Frame();
        Assert.True(LevelManager.gameStarted);
        // Only wheel 0 gets torque, equal to power times the first gear ratio. Wheel 1 stays at 0.
        Assert.Equal(car.power * car.gears[0], car.wheels[0].collider.motorTorque);
        Assert.Equal(0, car.wheels[1].collider.motorTorque);
        // The tank starts at 100 and one throttled frame burns one consomation, compared to 4
        // decimal places. The second check shows that no fuel burns with the throttle released.
        Assert.Equal(100 - car.consomation, car.gazoline, 4);

        Input.axes["Vertical"] = 0;
        Engine.Frame();
        Assert.Equal(100 - car.consomation, car.gazoline, 4);
    }

    [Fact]
    public void Pickups_score_refill_and_count_stars_and_the_flag_records_the_level()
    {
        Load("Level1");
        carMotor car = Car;
        // The tank is half empty, so the refill at x 30 shows up as a jump back to 100.
        car.gazoline = 50;
        DriveTo(10);
        Assert.Equal(10, LevelManager.score);
        Assert.Equal("10", Text("Score").Text);
        Assert.Null(Find("Coin"));

        DriveTo(20);
        // The score goes from 10 to 110, so this pickup is worth 100. It also counts one star and
        // swaps the Etoile1 texture.
        Assert.Equal(110, LevelManager.score);
        Assert.Equal(1, car.Etoile);
        Assert.Equal("stars_2", Find("Etoile1").guiTexture.texture.name);
        Assert.True(Find("PickupStar(Clone)").particleSystem.isPlaying);

        DriveTo(30);
        Assert.Equal(100, car.gazoline);

        DriveTo(40);
        // Reaching x 40 ends the level. level[0] gets 2 and level[1] gets 1, which unlocks level 2
        // as in the level-choice test. The run's 110 is stored as the level score and as the game
        // total.
        Assert.True(Manager.EndMenu.activeSelf);
        Assert.False(GameManager.isPlaying);
        Assert.Equal(2, GameManager.level[0]);
        Assert.Equal(1, GameManager.level[1]);
        Assert.Equal(110, GameManager.score[0]);
        Assert.Equal(110, GameManager.GameScore);
    }

    [Fact]
    public void Air_time_slows_time_counts_flips_and_banks_on_landing()
    {
        Load("Level1");
        carMotor car = Car;
        // At height 10 the car is airborne. After 4 frames time runs at 0.666 and the air-time
        // count is 1.
        car.transform.position = new Vector3(0, 10, 0);
        Engine.Frame(4);
        Assert.Equal(0.666f, Time.timeScale);
        Assert.Equal(1, car.CurrentAirTimeScore);
        Assert.True(Find("AirTime").activeSelf);

        // A frame tilted 290 degrees about x, then two upright frames, count as one flip.
        car.transform.rotation = Quaternion.Euler(290, 0, 0);
        Engine.Frame();
        car.transform.rotation = Quaternion.identity;
        Engine.Frame(2);
        Assert.Equal(1, car.FlipCount);
        Assert.Equal("Air Time: 4\n Flip: 1", Text("AirTime").Text);

        // Back at height 1 the car lands. The count read on the landing frame is banked doubled
        // into GlobalAirTimeScore on the next frame, time returns to 1 and the AirTime label is
        // removed.
        car.transform.position = new Vector3(0, 1, 0);
        Engine.Frame();
        int air = car.CurrentAirTimeScore;
        Engine.Frame();
        Assert.Equal(air * 2, car.GlobalAirTimeScore);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("AirTime"));
    }

    [Fact]
    public void Camera_keeps_its_offset_to_the_car_until_its_controller_is_removed()
    {
        Load("Level1");
        Transform camera = Find("Main Camera").transform;
        // The camera's offset from the car is measured once and must still hold after the car
        // moves.
        Vector3 offset = camera.position - Car.transform.position;
        DriveTo(5);
        Assert.Equal(offset, camera.position - Car.transform.position);

        // At x 40 the level ends, as in the pickup test. The camera's position is noted there and
        // must not change when the car goes on to 60, after its controller is gone.
        DriveTo(40);
        Vector3 stopped = camera.position;
        DriveTo(60);
        Assert.Null(Find("Main Camera").GetComponent<cameraController>());
        Assert.Equal(stopped, camera.position);
    }

    [Fact]
    public void Pause_menu_resumes_or_goes_home()
    {
        Load("Level1");
        GameObject pause = Manager.PauseMenu;
        pause.SetActive(true);
        Time.timeScale = 0;
        // A frame runs with the menu active before the click lands on it.
        Engine.Frame();
        Scenes.Click(Scenes.Center("Resume"));
        Assert.False(pause.activeSelf);
        Assert.Equal(1, Time.timeScale);

        pause.SetActive(true);
        Engine.Frame();
        Press(Scenes.Center("Home"));
        // Going home spawns a "Show" clone, stops the game and loads Home through loading.
        Assert.NotNull(Find("Show(Clone)"));
        Assert.False(LevelManager.gameStarted);
        AssertLoading("Home");
    }

    [Fact]
    public void End_menu_continues_to_the_next_level_or_restarts_this_one()
    {
        Load("Level1");
        Manager.EndMenu.SetActive(true);
        Press(Scenes.Center("Continue"));
        // Continue moves currentLevel from 1 to 2. Restart on Level2 below keeps it at 2, and both
        // go through loading to Level2.
        Assert.Equal(2, GameManager.currentLevel);
        AssertLoading("Level2");

        Input.mouseButtons[0] = false;
        Load("Level2");
        Manager.EndMenu.SetActive(true);
        Press(Scenes.Center("Restart"));
        Assert.Equal(2, GameManager.currentLevel);
        AssertLoading("Level2");
    }

    [Fact]
    public void End_of_game_shows_the_total_and_any_click_goes_home()
    {
        GameManager.GameScore = 420;
        Load("EndGame");
        Assert.Equal("Total Score:\n420", Text("Total").Text);
        // The point (3, 3) lies on no button, showing that any click on the end screen goes home.
        Press(new Vector3(3, 3, 0));
        AssertLoading("Home");
    }

    [Fact]
    public void Store_pages_open_on_a_touch_once_and_the_mouse_only_dims()
    {
        Scenes.Button("Rate", 0, 0).AddComponent<RateBT>();
        GameObject more = Scenes.Button("More", 200, 0);
        more.AddComponent<openjogaloca>();
        // One frame runs first so both buttons are set up before the touches.
        Engine.Frame();
        TouchAt(Scenes.Center("Rate"));
        Assert.Equal("http://www.game-studio.example/", Application.openedURL);
        Application.openedURL = null;
        // A second touch on Rate opens nothing, so Rate acts only once.
        TouchAt(Scenes.Center("Rate"));
        Assert.Null(Application.openedURL);

        TouchAt(Scenes.Center("More"));
        Assert.Contains("Example+Games", Application.openedURL);
        Application.openedURL = null;
        // After 60 frames a mouse press on More opens no page and only drops the texture's alpha
        // to 0.1.
        Engine.Frame(60);
        Press(Scenes.Center("More"));
        Assert.Null(Application.openedURL);
        Assert.Equal(0.1f, more.guiTexture.color.a);
    }

    [Fact]
    public void Camera_pan_moves_one_step_and_hides_the_arrows_while_it_eases()
    {
        ScreenCamSwitcher switcher = CamPan();
        Engine.Frame();
        // ToRight is pressed from position 0. cpos goes to 1 and the arrow group hides at once.
        Press(Scenes.Center("ToRight"));
        Assert.Equal(1, switcher.cpos);
        Assert.False(switcher.Bts.activeSelf);
        Engine.Frame(60);
        // After 60 frames the camera rests on camPos[1], x 90, and the group comes back. Both
        // arrows show, since 1 is neither end of the three positions.
        Assert.Equal(new Vector3(90, 0, 0), switcher.cam.transform.position);
        Assert.True(switcher.Bts.activeSelf);
        Assert.True(switcher.leftbt.activeSelf);
        Assert.True(switcher.rightbt.activeSelf);
    }

    [Fact]
    public void Score_menu_item_eases_in_after_its_delay_and_a_click_on_7_goes_to_level_select()
    {
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        GameObject item = new GameObject("25");
        item.AddComponent<GUITexture>();
        ScoreMenu menu = item.AddComponent<ScoreMenu>();
        menu.x = 5;
        menu.y = 7;
        // After 99 frames the item has not moved. Within 40 more it eases fully to (x, y, 0) = (5,
        // 7, 0).
        Engine.Frame(99);
        Assert.Equal(Vector3.zero, item.transform.localPosition);
        Engine.Frame(40);
        Assert.Equal(new Vector3(5, 7, 0), item.transform.localPosition);

        new GameObject("7").AddComponent<BoxCollider>().transform.position = new Vector3(50, 50, 0);
        // Hovering over object "7" with no button down loads nothing. Only the press that follows
        // goes to LevelSelect through loading.
        Input.mousePosition = new Vector3(50, 50, 0);
        Engine.Frame();
        Assert.Null(GameManager.levelToLoad);
        Press(new Vector3(50, 50, 0));
        Assert.Equal("LevelSelect", GameManager.levelToLoad);
        Assert.Equal("loading", Application.loadedLevelName, ignoreCase: true);
    }

    [Fact]
    public void Repair_button_morphs_the_mesh_back_to_its_source()
    {
        // Each of the 40 vertices starts at y 0 and its source at y 1. The normals are all up, so
        // the difference lies along them.
        Vector3[] damaged = new Vector3[40], whole = new Vector3[40], normals = new Vector3[40];
        for (int i = 0; i < 40; i++)
        {
            damaged[i] = new Vector3(i, 0, 0);
            whole[i] = new Vector3(i, 1, 0);
            normals[i] = Vector3.up;
        }
        GameObject body = new GameObject("Body");
        body.AddComponent<MeshFilter>().mesh = new Mesh { vertices = damaged, normals = normals };
        body.AddComponent<carRepair>().sourceMesh = new Mesh { vertices = whole, normals = normals };
        Engine.Frame();
        // A click on the repair button, 20 frames, a press there and 150 more frames must bring
        // every vertex within 0.001 of the source.
        Scenes.Click(new Vector3(900, 320, 0));
        Engine.Frame(20);
        Press(new Vector3(900, 320, 0));
        Engine.Frame(150);
        Vector3[] repaired = body.GetComponent<MeshFilter>().mesh.vertices;
        for (int i = 0; i < 40; i++) Assert.True((repaired[i] - whole[i]).magnitude < 1e-3f);
    }

    [Fact]
    public void Scenery_scripts_place_size_and_space_their_objects()
    {
        GameObject ground = new GameObject("Ground");
        ground.transform.position = new Vector3(0, -0.5f, 0);
        // The ground is a slab 1 high centred at y -0.5, so its top face is at y 0.
        ground.AddComponent<BoxCollider>().size = new Vector3(1000, 1, 10);
        GameObject rock = new GameObject("Rock");
        rock.transform.position = new Vector3(0, -100, 0);
        Maprefab map = new GameObject("Map").AddComponent<Maprefab>();
        map.prefab = new[] { rock };
        map.count = 5;
        map.range = new Vector2(2, 4);
        map.brotation = true;

        towprefab[] tows = new towprefab[50];
        for (int i = 0; i < tows.Length; i++)
        {
            tows[i] = new GameObject("Tow").AddComponent<towprefab>();
            tows[i].prefab = new[] { rock };
            tows[i].transform.position = new Vector3(i, 100, 0);
        }

        GameObject stone = new GameObject("Stone");
        stone.transform.position = new Vector3(300, 100, 0);
        stone.transform.localScale = new Vector3(1, 1, 2);
        stone.AddComponent<RandomSize>();

        GameObject block = new GameObject("Block");
        block.transform.position = new Vector3(0, 200, 20);
        block.AddComponent<BoxCollider>().size = new Vector3(2, 1, 1);
        block.AddComponent<hitground>().ok = true;
        GameObject wall = new GameObject("Wall");
        wall.transform.position = new Vector3(10, 200, 20);
        wall.AddComponent<BoxCollider>().size = new Vector3(4, 1, 1);

        GameObject row = new GameObject("Row");
        row.AddComponent<hitright>();
        for (int i = 0; i < 3; i++) new GameObject("Tile").transform.parent = row.transform;
        row.transform.GetChild(2).localPosition = new Vector3(400, 0, 0);

        Engine.Frame();

        // A count of 5 yields 4 placed children, i from 1 to 4. Child i lands between -4i and -2i
        // on x, the range (2, 4) times i, and at z -i/100. Its y is -(0.5 + size / 3.5); a size of
        // 2 gives about -1.0714.
        Assert.Equal(4, map.transform.childCount);
        for (int i = 1; i <= 4; i++)
        {
            Transform placed = map.transform.GetChild(i - 1);
            float size = placed.localScale.x;
            Assert.InRange(size, 1.1f, 2.9f);
            Assert.InRange(placed.position.x, -4 * i, -2 * i);
            Assert.Equal(-(0.5f + size / 3.5f), placed.position.y, 4);
            Assert.Equal(-i / 100f, placed.position.z, 4);
        }

        // Each of the 50 tows spawns at most one child, placed on the tow itself, and at least one
        // of them spawns.
        Assert.Contains(tows, t => t.transform.childCount == 1);
        foreach (towprefab tow in tows)
        {
            Assert.InRange(tow.transform.childCount, 0, 1);
            if (tow.transform.childCount == 1) Assert.Equal(tow.transform.position, tow.transform.GetChild(0).position);
        }

        // RandomSize makes the scale uniform, between 0.5 and 2.5, and moves the stone from z 0 to
        // z 3.
        float scale = stone.transform.localScale.x;
        Assert.InRange(scale, 0.5f, 2.5f);
        Assert.Equal(new Vector3(scale, scale, scale), stone.transform.localScale);
        Assert.Equal(3, stone.transform.position.z, 4);

        // The block is 2 wide and the wall 4 wide, centred at x 10, so the wall's left face is at
        // 8. At x 7 the block's right face, 7 + 1, meets it.
        Assert.Equal(7, block.transform.position.x, 4);

        // Only the third tile, moved to local x 400, is checked. It ends at local z -0.2003.
        Assert.Equal(-0.2003f, row.transform.GetChild(2).localPosition.z, 4);
    }
}
