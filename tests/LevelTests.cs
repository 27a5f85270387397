/*
 * Checks the level-management scripts against the stubbed Application and PlayerPrefs. It covers
 * save markers and unlocks, the exit trigger and which objects outlive a load, timed and
 * click-driven loads, and the pause and link buttons. Scripts are added as components and their
 * fields filled directly or by reflection through Set. Results are read from
 * Application.loadedLevel and loadedLevelName, Time.timeScale, PlayerPrefs, and the fields the
 * Application stub keeps for a quit request and an opened link.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Level unlocks and the map, the level flow, the pause menu and the links.</summary>
public class LevelTests : Host
{
    [Fact]
    public void levels_saved_with_their_own_number_move_their_markers_and_clearing_erases_the_saves()
    {
        // Enumerable.Range(2, 12) gives 2 to 13; without 4 that leaves eleven savers, each SaveLvl
        // type found by name in the game's assembly and added through reflection.
        foreach (int n in Enumerable.Range(2, 12).Where(n => n != 4))
            Add(Obj("Saver"), typeof(HealthScript).Assembly.GetType("SaveLvl" + n));
        Obj("Unlocker").AddComponent<LevelUnlocker>();
        Frames();
        // After one frame the unlocker has stored 1 under SavedLevel1; SavedLevel3 is then
        // overwritten with 7, which is not its own number.
        Assert.Equal(1, PlayerPrefs.GetInt("SavedLevel1"));
        PlayerPrefs.SetInt("SavedLevel3", 7);

        var map = Obj("Map").AddComponent<LoadSave>();
        var markers = new GameObject[14];
        for (int n = 2; n <= 13; n++)
        {
            Set(map, "lvl" + n, markers[n] = Obj("Marker"));
            Set(map, "pos" + n, Obj("Spot", x: n));
        }
        Frames();
        // A marker moves to its spot at x n only when SavedLevel n holds n, so marker 3 (holding
        // 7) and marker 4 (never saved) stay at x 0.
        for (int n = 2; n <= 13; n++)
            Assert.Equal(n == 3 || n == 4 ? 0 : n, markers[n].transform.position.x);

        // Clearing erases the savers' keys and the unlocker's alike, so both read back as 0.
        Obj("Clearer").AddComponent<ClearPlayerPrefs>();
        Frames();
        Assert.Equal(0, PlayerPrefs.GetInt("SavedLevel13"));
        Assert.Equal(0, PlayerPrefs.GetInt("SavedLevel1"));
    }

    [Fact]
    public void the_wolf_at_the_exit_loads_the_next_level_and_only_kept_objects_survive()
    {
        // Level 1 is loaded first, so the exit's next level is 2 and LevelScript records 1 as the
        // level played.
        Application.levels = new[] { "Level 0", "Level 1", "Level 2" };
        Application.LoadLevel(1);
        Frames();
        var level = Obj("Level").AddComponent<LevelScript>();
        var score = Obj("Score").AddComponent<scoreloader>();
        var exit = Obj("Exit").With<AudioSource>().AddComponent<LevelExitTrigger>();
        var rock = Obj("Rock");
        Assert.Equal(1, LevelScript.LevelPlayed);
        // A rock touching the exit loads nothing; an object named White Wolf does, with one sound
        // at once and the load on the next frame.
        exit.gameObject.SendMessage("OnTriggerEnter2D", Col(rock));
        Frames();
        Assert.Equal(1, Application.loadedLevel);

        exit.gameObject.SendMessage("OnTriggerEnter2D", Col(Obj("White Wolf")));
        Assert.Single(exit.audio.oneShots);
        Frames();
        Assert.Equal((2, "Level 2", 2), (Application.loadedLevel, Application.loadedLevelName, LevelScript.LevelPlayed));
        // After the load, the LevelScript and scoreloader objects remain, while the exit and the
        // rock are gone with the old scene.
        Assert.False(level == null || score == null);
        Assert.True(exit == null && rock == null);
    }

    [Fact]
    public void timed_loads_wait_their_seconds_and_hold_while_time_is_frozen()
    {
        // The delayed load waits 1.5 s for level 3, the ending trigger spawns its Game end prefab
        // after 1 s, and the Lvl0 object is kept across loads so that its own later load can be
        // seen.
        var delayed = Obj("Delayed").AddComponent<DelayedLevelLoad>();
        delayed.lvl = 3;
        delayed.sec = 1.5f;
        var ending = Obj("Ending").AddComponent<game_end_trigger>();
        ending.GameEnd = Prefab("Game end");
        ending.sec = 1;
        var intro = Obj("Intro").AddComponent<Lvl0>();
        UnityEngine.Object.DontDestroyOnLoad(intro);
        Frames();
        // Two seconds at timeScale 0 must start neither timer. After 1.1 s of running time only
        // the 1 s ending has fired, 0.5 s later the 1.5 s load has fired too, and 1.5 s after that
        // Lvl0 has loaded Episode 1 by name.
        Time.timeScale = 0;
        Engine.Run(2);
        Assert.Null(GameObject.Find("Game end(Clone)"));
        Time.timeScale = 1;
        Engine.Run(1.1f);
        Assert.NotNull(GameObject.Find("Game end(Clone)"));
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(0.5f);
        Assert.Equal(3, Application.loadedLevel);
        Engine.Run(1.5f);
        Assert.Equal("Episode 1", Application.loadedLevelName);
    }

    [Fact]
    public void clicks_load_their_levels_and_the_menu_buttons_restart_time()
    {
        Application.levels = new[] { "Level 0", "Level 1", "Level 2", "Level 3" };
        // LevelLoadOnClick answers a press anywhere, not only a click on its own object.
        Obj("Next").AddComponent<LevelLoadOnClick>().lvl = 2;
        Frames();
        Assert.Equal(0, Application.loadedLevel);
        Input.Press(Vector3.zero);
        Frames();
        Assert.Equal(2, Application.loadedLevel);

        Time.timeScale = 0;
        var retry = Obj("Retry").AddComponent<Retry>();
        // Retry reloads the current level 2, sets timeScale back to 1, and is itself removed by
        // the reload.
        Click(retry);
        Assert.Equal((1f, 2), (Time.timeScale, Application.loadedLevel));
        Assert.True(retry == null);
        Time.timeScale = 0;
        Click(Obj("Main menu").AddComponent<MainMenu>());
        Assert.Equal((1f, "Level 0"), (Time.timeScale, Application.loadedLevelName));

        // GameEnd answers a press with level 21, and a pending DelayedLevelLoad set to 100 s loads
        // its level 3 at once when a press comes.
        Obj("Game end").AddComponent<GameEnd>();
        Frames();
        Input.Press(Vector3.zero);
        Frames();
        Assert.Equal(21, Application.loadedLevel);
        var delayed = Obj("Delayed").AddComponent<DelayedLevelLoad>();
        delayed.lvl = 3;
        delayed.sec = 100;
        Frames();
        Input.Press(Vector3.zero);
        Frames();
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void pause_shows_the_menu_and_freezes_time_resume_undoes_it_and_the_buttons_ask_for_what_they_name()
    {
        var pause = Obj("Pause").AddComponent<PauseGame>();
        var resume = Obj("Resume").AddComponent<Resume>();
        var menuCam = Obj("Menu camera").AddComponent<Camera>();
        string[] menu = { "Retry", "Quit", "Menu", "Walkthrough", "FB", "twitter" };
        // Both scripts get the same two cameras and the same shown objects, so the View check sees
        // pause and resume acting on a single set.
        foreach (Component s in new Component[] { pause, resume })
        {
            Set(s, "cam1", cam);
            Set(s, "cam2", menuCam);
        }
        foreach (string field in menu.Append("Wolf").Append("Health"))
        {
            var shown = Obj(field);
            Set(pause, field, shown);
            Set(resume, field, shown);
        }
        // In play the main camera, the wolf and the health are on and every menu object is off;
        // when paused, all of these flip.
        void View(bool paused)
        {
            Assert.Equal((!paused, paused), (cam.enabled, menuCam.enabled));
            Assert.Equal((!paused, !paused), (pause.Wolf.activeSelf, pause.Health.activeSelf));
            Assert.All(menu, f => Assert.Equal(paused, ((GameObject)typeof(PauseGame).GetField(f).GetValue(pause)).activeSelf));
        }
        Frames();
        View(paused: false);
        Click(pause);
        Assert.Equal(0, Time.timeScale);
        View(paused: true);
        Click(resume);
        Assert.Equal(1, Time.timeScale);
        View(paused: false);

        // These buttons only record what they ask of Application: the quit request, and the
        // address each one opens.
        Click(Obj("Quit").AddComponent<QuitGame>());
        Assert.True(Application.quitAsked);
        Click(Obj("FB").AddComponent<FB>());
        Assert.Equal("https://www.facebook.com/ExampleGameStudio", Application.urlOpened);
        Click(Obj("Twitter").AddComponent<Twitter>());
        Assert.Equal("https://social.example/studio-page", Application.urlOpened);
        Click(Obj("Walkthrough").AddComponent<Walkthrough>());
        Assert.Equal("https://video.example/playlist/walkthrough", Application.urlOpened);
    }
}
