/*
 * Exercises the wolf's movement, the health value and what changes it, and the death chain. The
 * components share state through statics: WhiteWolfMovement.look_right, EnemyPatrol.showinventory
 * and hold_down, HealthScript.val and white_wolf_death, white_wolf_death.white_wolf_dead and
 * power_ups.biogum_taken. The tests set these directly, then step frames or run seconds and read
 * the outcome. Death builds the white_wolf_death component with its prefabs so both death tests
 * share one setup.
 */
using UnityEngine;
using Xunit;

/// <summary>The wolf's walk, its health, what changes it, and its death.</summary>
public class WolfTests : Host
{
    [Fact]
    public void the_wolf_turns_to_a_tap_walks_there_and_the_marker_fades()
    {
        var wolf = Wolf();
        // Creating the wolf already sets a target frame rate of 30, while its animator is only
        // available after the first frame.
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Equal(8, wolf.speed.x);
        Frames();
        Assert.NotNull(wolf.anim);

        // A tap to the left mirrors the wolf to x scale -1 and sets look_right true. In the same
        // frame the wolf takes a first step of 0.1 toward the tap, at animator Speed 1. A later
        // tap to the right restores scale 1 and clears look_right.
        Tap(-3, 0);
        Assert.Equal(-1, wolf.transform.localScale.x);
        Assert.True(WhiteWolfMovement.look_right);
        Assert.Equal(-0.1f, wolf.transform.position.x, 4);
        Assert.Equal(1, wolf.anim.GetFloat("Speed"));
        var marker = GameObject.Find("Touch(Clone)");
        Assert.Equal(-3, marker.transform.position.x, 3);
        // From alpha 1 the touch marker reads 0.8 after 0.2 s, a fade of 1 per second, and it is
        // destroyed by the time the wolf has stopped.
        Engine.Run(0.2f);
        Assert.Equal(0.8f, marker.renderer.material.color.a, 3);

        Engine.Run(2);
        // The wolf ends exactly on the tapped x of -3 and Speed returns to 0, so it stops at the
        // tap rather than passing it.
        Assert.Equal(-3, wolf.transform.position.x, 4);
        Assert.Equal(0, wolf.anim.GetFloat("Speed"));
        Assert.True(marker == null);

        Tap(2, 0);
        Assert.Equal(1, wolf.transform.localScale.x);
        Assert.False(WhiteWolfMovement.look_right);
    }

    [Fact]
    public void a_near_tap_an_open_menu_or_the_hold_keep_the_wolf_still_but_not_for_a_far_tap()
    {
        var wolf = Wolf();
        Frames();
        // A tap 0.4 to the side is too close to start a walk, so the wolf neither moves nor
        // animates.
        Tap(0.4f, 0);
        Frames(5);
        Assert.Equal(0, wolf.transform.position.x);
        Assert.Equal(0, wolf.anim.GetFloat("Speed"));

        // With the inventory open a far tap is ignored; with it closed, hold_down alone also keeps
        // the wolf in place.
        EnemyPatrol.showinventory = true;
        Tap(3, 0);
        Frames(5);
        Assert.Equal(0, wolf.transform.position.x);

        EnemyPatrol.showinventory = false;
        EnemyPatrol.hold_down = true;
        Frames(5);
        Assert.Equal(0, wolf.transform.position.x);

        // Here the tap is made while the inventory is open, and hold_down is only set after the
        // inventory closes. The wolf still takes exactly one step and then stays.
        EnemyPatrol.showinventory = true;
        Tap(3, 10.5f);
        EnemyPatrol.showinventory = false;
        EnemyPatrol.hold_down = true;
        Frames(4);
        // One step: the step itself brings the tap down to the wolf's height.
        Assert.Equal(0.1f, wolf.transform.position.x, 4);
        Assert.Equal(0, wolf.transform.position.y);
    }

    [Fact]
    public void health_rises_beats_kills_and_the_bars_draw_it_to_scale()
    {
        var wolf = Wolf();
        var health = wolf.gameObject.AddComponent<HealthScript>();
        var bar = Obj("Bar").AddComponent<HealthBar>();
        var icon = Obj("Icon").AddComponent<AppleIcon>();
        Texture back = new Texture2D("back"), fore = new Texture2D("fore");
        foreach (object s in new object[] { health, bar })
        {
            // The same eight fields are set by name on HealthScript and HealthBar, because both
            // draw a bar from them.
            foreach (var (f, v) in new (string, object)[] { ("x", 10), ("y", 20), ("w", 30), ("h", 100), ("originalWidth", 512f), ("originalHeight", 384f), ("Background", back), ("Foreground", fore) })
                Set(s, f, v);
        }
        health.healthSound = Clip("heartbeat");
        icon.apple = fore;
        Frames();
        Engine.Run(10);
        // Health starts at 0.17 and rises 0.02 per second, so the first frame plus 10 s gives 0.17
        // + 0.02 × (10 + Dt). That is still below the heartbeat threshold, so no sound plays.
        Assert.Equal(0.17f + 0.02f * (10 + Dt), HealthScript.val, 4);
        Assert.False(wolf.audio.isPlaying);

        var drawn = GUI.drawn;
        // The background rect is the field values doubled on each axis, matching 1024 / 512 and
        // 768 / 384: x 10 → 20, y 20 → 40, w 30 → 60, h 100 → 200.
        Assert.Equal((back, new Rect(20, 40, 60, 200)), drawn[0]);
        Assert.Equal(fore, drawn[1].texture);
        // The foreground height is the health value times the full 200, while the second pair of
        // entries draws at 0.17 of it. Entry 4, the apple icon, sits at 1024 / 1.15 across, 7 down
        // and 60 high.
        Assert.Equal(HealthScript.val * 200, drawn[1].rect.height, 3);
        Assert.Equal(0.17f * 200, drawn[3].rect.height, 3);
        Assert.Equal(1024 / 1.15f, drawn[4].rect.x, 3);
        Assert.Equal((7f, 60f), (drawn[4].rect.y, drawn[4].rect.height));

        // Reaching 0.6 starts the heartbeat clip, and dropping to 0.5 stops it. Going on to 0.8
        // sets white_wolf_death, and the heartbeat is stopped again.
        HealthScript.val = 0.6f;
        Frames();
        Assert.True(wolf.audio.isPlaying);
        Assert.Equal("heartbeat", wolf.audio.clip.name);
        HealthScript.val = 0.5f;
        Frames();
        Assert.False(wolf.audio.isPlaying);
        Assert.False(HealthScript.white_wolf_death);
        HealthScript.val = 0.6f;
        Frames();
        HealthScript.val = 0.8f;
        Frames();
        Assert.True(HealthScript.white_wolf_death);
        Assert.False(wolf.audio.isPlaying);
    }

    [Fact]
    public void the_heartbeat_keeps_its_state_between_059_and_06_and_the_decay_bar_drains_to_its_floor()
    {
        var wolf = Wolf();
        wolf.gameObject.AddComponent<HealthScript>().healthSound = Clip();
        Frames();
        // Rising to 0.595 from below leaves the heartbeat silent, but 0.595 reached from 0.65
        // keeps it playing: the clip starts at 0.6, and 0.595 is not low enough to stop it.
        HealthScript.val = 0.595f;
        Frames();
        Assert.False(wolf.audio.isPlaying);
        HealthScript.val = 0.65f;
        Frames();
        HealthScript.val = 0.595f;
        Frames();
        Assert.True(wolf.audio.isPlaying);

        // DecayBar leaves a 1280 × 720 screen alone, while an 800 × 600 screen reads 1024 × 768
        // after a DecayBar's first frame.
        Screen.SetResolution(1280, 720, true);
        Obj("Wide").AddComponent<DecayBar>();
        Frames();
        Assert.Equal(1280, Screen.width);
        Screen.SetResolution(800, 600, true);
        var decay = Obj("Decay").AddComponent<DecayBar>();
        Frames();
        Assert.Equal((1024, 768), (Screen.width, Screen.height));
        // The decay value starts at 0.79 and drains 0.2 per second to its floor of 0.17. It
        // reaches the floor after (0.79 - 0.17) / 0.2 = 3.1 s, so at 5 s it is exactly 0.17.
        Assert.Equal(0.79f - 0.2f * Dt, decay.val, 4);
        Engine.Run(5);
        Assert.Equal(0.17f, decay.val);
    }

    [Fact]
    public void apples_poems_music_keys_and_restorers_change_health()
    {
        Frames();
        var tree = Obj("Tree").With<AudioSource>().AddComponent<Apple>();
        tree.AppleSound = Clip("crunch");
        var apple = Obj("Apple");
        HealthScript.val = 0.5f;
        // An apple named exactly "Apple" is eaten: health drops by one frame's Dt, the crunch
        // plays and the apple is destroyed.
        tree.gameObject.SendMessage("OnTriggerEnter2D", Col(apple));
        Frames();
        Assert.Equal(0.5f - Dt, HealthScript.val, 5);
        Assert.Equal("crunch", tree.audio.oneShots[0].name);
        Assert.True(apple == null);

        var poem = Obj("Poem").AddComponent<Poem>();
        poem.anim = poem.gameObject.AddComponent<Animator>();
        var wolf = Obj("White Wolf", "Player");
        // Entering plays Poem_FadeIn, each stay by the player lowers health by 0.04 × Dt, and
        // leaving plays poem_FadeOut.
        poem.gameObject.SendMessage("OnTriggerEnter2D", Col(wolf));
        Assert.Equal("Poem_FadeIn", poem.anim.state);
        HealthScript.val = 0.5f;
        poem.gameObject.SendMessage("OnTriggerStay2D", Col(wolf));
        Assert.Equal(0.5f - 0.04f * Dt, HealthScript.val, 5);
        poem.gameObject.SendMessage("OnTriggerExit2D", Col(wolf));
        Assert.Equal("poem_FadeOut", poem.anim.state);

        var collector = Obj("Collector").AddComponent<MusicKeyCollector2>();
        var key = Obj("Key", "MusicKey");
        // A MusicKey-tagged object sets health to 0.9 and is destroyed. Both restorers likewise
        // set health from 0.3 to 0.9 on a collision with the player.
        collector.gameObject.SendMessage("OnTriggerEnter2D", Col(key));
        Frames();
        Assert.Equal(0.9f, HealthScript.val);
        Assert.True(key == null);

        foreach (var restorer in new Component[] { Obj("Restore").AddComponent<WolfHealthRestore>(), Obj("Setter").AddComponent<WolfHealthSetter>() })
        {
            HealthScript.val = 0.3f;
            restorer.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(wolf));
            Assert.Equal(0.9f, HealthScript.val);
        }
    }

    [Fact]
    public void only_an_apple_named_exactly_Apple_is_eaten_and_only_the_player_is_drained_by_a_poem()
    {
        Frames();
        var tree = Obj("Tree").With<AudioSource>().AddComponent<Apple>();
        // A spawned copy named "Apple(Clone)" is not eaten, and a poem's stay does nothing for a
        // crate, so health, sound and the copy are all left untouched.
        var clone = Obj("Apple(Clone)");
        HealthScript.val = 0.5f;
        tree.gameObject.SendMessage("OnTriggerEnter2D", Col(clone));
        var poem = Obj("Poem").AddComponent<Poem>();
        poem.gameObject.SendMessage("OnTriggerStay2D", Col(Obj("Crate")));
        Frames();
        Assert.Equal(0.5f, HealthScript.val);
        Assert.Empty(tree.audio.oneShots);
        Assert.False(clone == null);
    }

    white_wolf_death Death(WhiteWolfMovement wolf)
    {
        // Builds the death component for the given wolf, with corpse, cigar and fader prefabs, so
        // both death tests share one setup.
        var death = Obj("Death").AddComponent<white_wolf_death>();
        death.Wolf = wolf.gameObject;
        death.Corpse = Prefab("Corpse");
        death.Cigar = Prefab("Cigar");
        death.Screen_fader_prefab = Prefab("Fader").With<GUITexture>();
        return death;
    }

    [Fact]
    public void the_wolf_dies_into_a_corpse_the_view_follows_and_the_screen_fades_to_game_over()
    {
        var wolf = Wolf(2, 1);
        var death = Death(wolf);
        var end = Obj("End").AddComponent<endscene>();
        // endscene reuses the death's fader prefab, whose alpha starts at 0.
        end.Screen_fader_prefab = death.Screen_fader_prefab;
        var dead = Obj("Dead").AddComponent<DeadWolf>();
        dead.Wolf = wolf.gameObject;
        var view = Obj("View").AddComponent<SmoothFollow2D>();
        view.clamp_x = view.clamp_y = new Vector2(-10, 10);
        // These flags are set so the death can be seen to clear biogum_taken and to mirror the
        // corpse according to look_right.
        power_ups.biogum_taken = true;
        WhiteWolfMovement.look_right = true;
        Frames();
        Assert.Equal(0, end.Screen_fader_prefab.guiTexture.color.a);

        // A collision with the wolf destroys it and spawns the corpse at its last position (2, 1,
        // 0), mirrored to x scale -1 because look_right was true, with the cigar at the same spot.
        // last_position records (2, 1), and the spawned fader starts transparent.
        death.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(wolf.gameObject));
        Frames();
        Assert.True(wolf == null);
        var corpse = GameObject.Find("Corpse(Clone)");
        Assert.Equal(new Vector3(2, 1, 0), corpse.transform.position);
        Assert.Equal(-1, corpse.transform.localScale.x);
        Assert.Equal(corpse.transform.position, GameObject.Find("Cigar(Clone)").transform.position);
        Assert.Equal(new Vector2(2, 1), white_wolf_death.last_position);
        Assert.False(power_ups.biogum_taken);
        Assert.Equal(0, death.Screen_fader.guiTexture.color.a);
        Assert.True(white_wolf_death.white_wolf_dead);
        Frames();
        // On the next frame DeadWolf deactivates its own object.
        Assert.False(dead.gameObject.activeSelf);

        // After 2.05 s the view has eased onto the corpse position and the dead flag is cleared.
        // endscene's fader is partway, alpha 0.01 to 0.49, with no level loaded; half a second
        // later "Game Over" loads and endscene is destroyed.
        Engine.Run(2.05f);
        Assert.Equal(2, view.transform.position.x, 2);
        Assert.Equal(1, view.transform.position.y, 2);
        Assert.False(white_wolf_death.white_wolf_dead);
        Assert.InRange(end.Screen_fader.guiTexture.color.a, 0.01f, 0.49f);
        Assert.Null(Application.loadedLevelName);
        Engine.Run(0.5f);
        Assert.Equal("Game Over", Application.loadedLevelName);
        Assert.True(end == null);
    }

    [Fact]
    public void the_health_flag_kills_too_but_however_often_a_wolf_dies_there_is_one_corpse()
    {
        var wolf = Wolf(2, 1);
        var death = Death(wolf);
        Frames();
        // Setting the health flag kills the wolf just as a collision does, and the flag is cleared
        // in the same frame. With look_right left unset here, the corpse keeps x scale 1.
        HealthScript.white_wolf_death = true;
        Frames();
        Assert.False(HealthScript.white_wolf_death);
        Assert.True(wolf == null);
        Assert.Equal(1, GameObject.Find("Corpse(Clone)").transform.localScale.x);

        // Pointing the death at a second wolf and colliding again does not kill it, so there is
        // still only one corpse.
        var second = Wolf(5, 1);
        death.Wolf = second.gameObject;
        death.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(second.gameObject));
        Frames(2);
        Assert.False(second == null);
        Assert.Single(Named("Corpse(Clone)"));
    }
}
