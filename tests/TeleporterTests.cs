/*
 * Checks the teleporter components by sending Unity message names such as OnMouseUp and
 * OnTriggerEnter2D straight to their GameObjects. Each test then steps frames and reads positions,
 * animator triggers, audio one-shots and static state such as Application.loadedLevelName.
 * Teleporter builds the in-level teleporter, and DoubleTap supplies the two releases. Fired chains
 * building, a double tap and the wolf's entry for any level-leaving type, so the theory and the
 * quit test start from a teleporter that has already fired. Tests that load scenes set
 * Application.levels and LevelScript.LevelPlayed before firing.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Teleporters within and out of a level, the level's triggers, and the fade-ins.</summary>
public class TeleporterTests : Host
{
    /// <summary>
    /// Each "Level n" sits at index n, so the level number 5 given by Fired and the LevelPlayed of
    /// 4 set by the theory line up with the scene names the tests expect; "Load Level" and "Menu"
    /// follow at 6 and 7.
    /// </summary>
    static readonly string[] Levels = { "Level 0", "Level 1", "Level 2", "Level 3", "Level 4", "Level 5", "Load Level", "Menu" };

    /// <summary>Two releases on it 0.1 s apart.</summary>
    static void DoubleTap(Component teleporter)
    {
        teleporter.gameObject.SendMessage("OnMouseUp");
        // Three frames between the releases count as a double tap; the test with single taps
        // spaces them 13 frames apart and expects nothing to fire.
        Frames(3);
        teleporter.gameObject.SendMessage("OnMouseUp");
    }

    static Teleporter Teleporter()
    {
        var teleporter = Obj("Teleporter").With<Animator>().With<AudioSource>().AddComponent<Teleporter>();
        // The target's z of 3 lets the first test show that the wolf lands at (5, 2, 0): only the
        // target's x and y are expected to be taken.
        teleporter.target = Obj("Target", x: 5, y: 2, z: 3);
        // One frame is stepped so the new component has started before a test sends it messages.
        Frames();
        return teleporter;
    }

    /// <summary>
    /// The first double tap only arms the teleporter: the wolf that then enters stays where it is,
    /// while the out animation and one sound play. The move comes on a later stay, after a second
    /// double tap made while the wolf is still inside.
    /// </summary>
    [Fact]
    public void a_double_tap_arms_the_teleporter_and_the_wolf_inside_is_moved_once()
    {
        var wolf = Wolf();
        var teleporter = Teleporter();
        DoubleTap(teleporter);
        teleporter.gameObject.SendMessage("OnTriggerEnter2D", Col(wolf));
        // Resetting the wolf to the origin before the stay makes any move by the armed teleporter
        // show in the next assertion.
        wolf.transform.position = Vector3.zero;
        teleporter.gameObject.SendMessage("OnTriggerStay2D", Col(wolf));
        Assert.Equal(Vector3.zero, wolf.transform.position);
        Assert.Equal(new[] { "teleport_out" }, teleporter.anim.triggers);
        Assert.Single(teleporter.audio.oneShots);

        DoubleTap(teleporter);
        teleporter.gameObject.SendMessage("OnTriggerStay2D", Col(wolf));
        Assert.Equal(new Vector3(5, 2, 0), wolf.transform.position);
    }

    [Fact]
    public void one_tap_two_taps_04_s_apart_or_leaving_the_trigger_do_not_fire()
    {
        var wolf = Wolf();
        var teleporter = Teleporter();
        for (int tap = 0; tap < 2; tap++)
        {
            teleporter.gameObject.SendMessage("OnMouseUp");
            teleporter.gameObject.SendMessage("OnTriggerEnter2D", Col(wolf));
            // At 13 frames, the gap between two single taps matches the 0.4 s of the test name,
            // too long to pair them into a double tap.
            Frames(13);
        }
        DoubleTap(teleporter);
        // Leaving the trigger between a valid double tap and the stay is enough to stop both the
        // move and the out animation.
        teleporter.gameObject.SendMessage("OnTriggerExit2D", Col(wolf));
        teleporter.gameObject.SendMessage("OnTriggerStay2D", Col(wolf));
        Assert.Equal(Vector3.zero, wolf.transform.position);
        Assert.Empty(teleporter.anim.triggers);
    }

    [Fact]
    public void the_level_triggers_move_spawn_and_clear_what_they_hold_for_the_player_alone()
    {
        var player = Col(Obj("White Wolf", "Player"));
        var otut = Obj("Otut trigger").AddComponent<OtutTeleporter>();
        otut.otut = Obj("Otut");
        otut.otutpos = Obj("Otut spot", x: 3);
        var tutorial = Obj("Tutorial trigger").AddComponent<TutorialDestroyer>();
        tutorial.tut = Obj("Tutorial");
        tutorial.dutap = Obj("Double tap hint");
        tutorial.obj = Obj("Hint spot", x: 4);
        var cleaner = Obj("Cleaner").AddComponent<TutorialCleaner>();
        var boxes = new[] { "tut", "tut2", "tutmover1", "tutmover2", "tutmover3" };
        foreach (string box in boxes) Set(cleaner, box, Obj(box));
        var title = Obj("Title trigger").AddComponent<TitleTrigger>();
        title.Title = Prefab("Title", "Title").transform;
        title.TitlePos = Obj("Title spot", x: 1, y: 1);
        var titleOut = Obj("Title out trigger").AddComponent<TitleOutTrigger>();
        titleOut.TitleOut = Prefab("Title out").transform;
        titleOut.TitleOutPos = Obj("Title out spot", x: 2);
        var triggers = new Component[] { otut, tutorial, cleaner, title, titleOut };

        // A rock is not the player, so none of the five triggers may react: the otut stays at the
        // origin, the cleaner's boxes remain and no title is spawned.
        foreach (Component trigger in triggers) trigger.gameObject.SendMessage("OnTriggerEnter2D", Col(Obj("Rock")));
        Frames();
        Assert.Equal(Vector3.zero, otut.otut.transform.position);
        Assert.All(boxes, box => Assert.NotNull(GameObject.Find(box)));
        Assert.Null(GameObject.Find("Title(Clone)"));

        // Only the first four triggers are entered here, so the spawned title, found by its
        // "Title" tag at the title spot (1, 1), can be checked before the title-out trigger
        // removes it.
        foreach (Component trigger in triggers[..4]) trigger.gameObject.SendMessage("OnTriggerEnter2D", player);
        Assert.Equal(new Vector3(1, 1), GameObject.FindWithTag("Title").transform.position);
        titleOut.gameObject.SendMessage("OnTriggerEnter2D", player);
        Frames();
        Assert.Equal(new Vector3(3, 0), otut.otut.transform.position);
        Assert.Equal(new Vector3(4, 0), tutorial.dutap.transform.position);
        // Unity's overloaded equality makes a destroyed object compare equal to null, so this
        // shows the tutorial object and both title triggers were destroyed.
        Assert.True(tutorial.tut == null && title == null && titleOut == null);
        Assert.All(boxes, box => Assert.Null(GameObject.Find(box)));
        Assert.Null(GameObject.FindWithTag("Title"));
        Assert.Equal(new Vector3(2, 0), GameObject.Find("Title out(Clone)").transform.position);
    }

    [Fact]
    public void the_end_teleporter_appears_with_its_sound_once_no_enemy_and_no_puzzle_is_left()
    {
        var end = Obj("End").With<AudioSource>().AddComponent<EndTeleporter>();
        end.EndTele = Obj("Exit");
        end.obj = Obj("Exit spot", x: 6);
        end.puz = Obj("Puzzle");
        var enemy = Obj("Otos", "Enemy");
        Frames();
        // Destroying the last enemy alone leaves the exit at the origin; only when the puzzle is
        // gone as well does it move to the exit spot (6, 0), with a single sound.
        UnityEngine.Object.Destroy(enemy);
        Frames(2);
        Assert.Equal(Vector3.zero, end.EndTele.transform.position);
        UnityEngine.Object.Destroy(end.puz);
        Frames(3);
        Assert.Equal(new Vector3(6, 0), end.EndTele.transform.position);
        Assert.Single(end.audio.oneShots);
    }

    /// <summary>A level-leaving teleporter with its fader prefab, double-tapped and entered by the wolf.</summary>
    static dynamic Fired(Type type)
    {
        var wolf = Wolf();
        var g = Obj(type.Name).With<Animator>().With<AudioSource>();
        // The teleporter type comes from the theory data, so it is added by Type and used through
        // dynamic to reach its fields by name.
        dynamic teleporter = Add(g, type);
        teleporter.Screen_fader_prefab1 = Prefab("Fader").With<GUITexture>();
        // Only types that declare a public lvl field are given one, set to 5; the others are left
        // as they are.
        if (type.GetField("lvl") != null) teleporter.lvl = 5;
        Frames();
        // DoubleTap takes any Component, and the static type of the teleporter is not known here,
        // so the transform is passed.
        DoubleTap(g.transform);
        g.SendMessage("OnTriggerEnter2D", Col(wolf));
        // Level-leaving teleporters fire "teleport_in" on the wolf's entry right after the double
        // tap, unlike the in-level teleporter, whose "teleport_out" fires without moving the wolf.
        Assert.Equal(new[] { "teleport_in" }, g.GetComponent<Animator>().triggers);
        Assert.Single(g.GetComponent<AudioSource>().oneShots);
        return teleporter;
    }

    [Theory]
    [InlineData(typeof(Level1Teleporter), "Level 1")]
    [InlineData(typeof(LoadScreenTeleporter), "Load Level")]
    [InlineData(typeof(MenuFadeTeleporter), "Menu")]
    [InlineData(typeof(FadeExitTeleporter), "Level 5")]
    [InlineData(typeof(LvlTeleporter), "Level 1")]
    [InlineData(typeof(teleport_retry), "Level 4")]
    [InlineData(typeof(Quit), null)]
    public void a_fired_teleporter_fades_from_clear_and_leaves_only_once_the_fade_reaches_06(Type type, string level)
    {
        // teleport_retry is expected to return to the LevelPlayed of 4; LvlTeleporter is expected
        // to raise it to 5, and every other type leaves it at 4.
        Application.levels = Levels;
        LevelScript.LevelPlayed = 4;
        GameObject fader = Fired(type).Screen_fader;
        // The fader is spawned at (0, -4), fully transparent, and grows more opaque each frame.
        Assert.Equal(new Vector3(0, -4), fader.transform.position);
        Assert.Equal(0, fader.guiTexture.color.a);
        // After 10 frames the alpha sits between 0.3 and 0.59, and neither a scene load nor a quit
        // has been asked for. After 10 more frames the teleporter leaves; Quit asks to quit
        // instead of loading a level.
        Frames(10);
        Assert.InRange(fader.guiTexture.color.a, 0.3f, 0.59f);
        Assert.Null(Application.loadedLevelName);
        Assert.False(Application.quitAsked);
        Frames(10);
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(level == null, Application.quitAsked);
        Assert.Equal(type == typeof(LvlTeleporter) ? 5 : 4, LevelScript.LevelPlayed);
    }

    [Fact]
    public void the_quit_teleporter_shows_its_window_and_the_load_teleporter_leaves_at_once()
    {
        Application.levels = Levels;
        // teleporter_quit opens a GUI window named "My Window" a frame after firing and loads
        // nothing, while LevelLoadTeleporter loads "Level 5" on the next frame without waiting for
        // a fade.
        Fired(typeof(teleporter_quit));
        Frames();
        Assert.Equal(new[] { "My Window" }, GUI.windows);
        Assert.Null(Application.loadedLevelName);

        Fired(typeof(LevelLoadTeleporter));
        Frames();
        Assert.Equal("Level 5", Application.loadedLevelName);
    }

    [Fact]
    public void a_level_fades_in_from_black_and_the_screen_fader_clears_away()
    {
        // Both statics start at other values so the frame below can show SceneFader clearing
        // anim_playing and resetting health to 0.17.
        WhiteWolfMovement.anim_playing = true;
        HealthScript.val = 0.5f;
        var scene = Obj("Scene fader").AddComponent<SceneFader>();
        scene.Screen_fader_prefab = Prefab("Overlay").With<GUITexture>();
        var screen = Obj("Screen").With<GUITexture>().AddComponent<screen_fader>();
        // The screen fader's texture covers a 1024 × 768 inset as soon as the component is added,
        // before any frame.
        Assert.Equal(new Rect(0, 0, 1024, 768), screen.guiTexture.pixelInset);
        Frames();
        Assert.False(WhiteWolfMovement.anim_playing);
        Assert.Equal(0.17f, HealthScript.val);
        GUITexture overlay = scene.Screen_fader.guiTexture;
        // The overlay is spawned at (0, -4, 10). It and the screen texture both lose 1.5 alpha per
        // second from 1, so after one frame each reads 1 - 1.5 × Dt.
        Assert.Equal(new Vector3(0, -4, 10), overlay.transform.position);
        Assert.Equal(1 - 1.5f * Dt, overlay.color.a, 4);
        Assert.Equal(1 - 1.5f * Dt, screen.guiTexture.color.a, 4);
        // The alpha reaches 0 after about 0.67 s at that rate, yet both textures are still enabled
        // at 1 s. By 2.5 s the overlay's object is destroyed, both textures are disabled and both
        // colours are Color.clear.
        Engine.Run(1);
        Assert.True(overlay.enabled && screen.guiTexture.enabled);
        Engine.Run(1.5f);
        Assert.True(scene.Screen_fader == null);
        Assert.False(overlay.enabled || screen.guiTexture.enabled);
        Assert.Equal((Color.clear, Color.clear), (overlay.color, screen.guiTexture.color));
    }
}
