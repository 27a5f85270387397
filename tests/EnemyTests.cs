/*
 * Drives the enemy scripts (EnemyPatrol, BossPatrol, smart_otos, bio_gum, bubble_move and
 * BubbleDestroyer) in a fresh Host scene for each test. Enemy<T> builds an object tagged Enemy
 * with a Rigidbody2D, an Animator and an AudioSource, and fills the script's prefab and number
 * fields by reflection; Patrol adds waypoints and a speed on top of that. Each test advances time
 * with Frames, at 1/30 s per frame, or with Engine.Run, and delivers collisions, drags and trigger
 * contacts with SendMessage rather than physics. It then checks positions, velocities, sounds, the
 * scripts' static flags and the spawned "(Clone)" objects. Statics that one test sets do not carry
 * into the next, because the Host constructor resets the game assembly's non-readonly static
 * fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The enemies, the boss, the smart otos and the bio-gum that pops them.</summary>
public class EnemyTests : Host
{
    /// <summary>
    /// Every field is filled through Host.Set, which looks it up by name with GetField, so renaming
    /// one of these script fields makes the lookup give null and throws a NullReferenceException
    /// before any frame runs; delta_y 0.5 is the offset the tests later expect between the
    /// explosion and the Death clone.
    /// </summary>
    static T Enemy<T>(string name, float x, float y) where T : MonoBehaviour, new()
    {
        var enemy = Obj(name, "Enemy", x, y).With<Rigidbody2D>().With<Animator>().With<AudioSource>().AddComponent<T>();
        Set(enemy, "explosion", Prefab("Explosion").transform);
        Set(enemy, "death_otos", Prefab("Death"));
        Set(enemy, "cratedestroyer", Obj("Crate destroyer"));
        Set(enemy, "power_ups_prefab", Prefab("Menu"));
        Set(enemy, "delta_y", 0.5f);
        return enemy;
    }

    /// <summary>
    /// Each waypoint tuple becomes an untagged Waypoint object at that point; speed 3 is the value
    /// behind the velocity asserts, such as (3, 0) toward a waypoint on the right.
    /// </summary>
    static EnemyPatrol Patrol(float x, float y, params (float x, float y)[] waypoints)
    {
        var enemy = Enemy<EnemyPatrol>("Dumb Otos", x, y);
        enemy.waypoint = waypoints.Select(p => Obj("Waypoint", x: p.x, y: p.y).transform).ToArray();
        enemy.speed = 3;
        enemy.move_direction_magnitude = 0.2f;
        return enemy;
    }

    [Fact]
    public void an_enemy_walks_its_waypoints_turning_at_each_and_a_crate_kills_it_once()
    {
        // The first waypoint is the start point, so the enemy heads for (3, 0) next: after one
        // frame its scale x is -1, after two its velocity is (3, 0), and one second later it has
        // covered 3 units at speed 3, reached (3, 0) and turned back toward (-3, 0).
        var enemy = Patrol(0, 0, (0, 0), (3, 0), (-3, 0));
        Frames();
        Assert.NotNull(enemy.anim);
        Assert.Equal(-1, enemy.transform.localScale.x);
        Frames();
        Assert.Equal(new Vector2(3, 0), enemy.rigidbody2D.velocity);
        Engine.Run(1);
        Assert.Equal(1, enemy.transform.localScale.x);
        Assert.Equal(new Vector2(-3, 0), enemy.rigidbody2D.velocity);

        // The explosion is expected exactly where the enemy stood when it was hit, and the Death
        // clone 0.5 higher, the delta_y set by Enemy<T>.
        Vector3 at = enemy.transform.position;
        GameObject crate = Obj("Crate"), second = Obj("Crate");
        // Two crates arrive in the same frame, and only the first is expected to be destroyed
        // along with the enemy; the Single calls below also check that the kill and its spawns
        // happen once.
        enemy.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(crate));
        enemy.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(second));
        Frames();
        Assert.True(enemy == null && crate == null && enemy.cratedestroyer == null);
        Assert.False(second == null);
        Assert.Equal(at, Named("Explosion(Clone)").Single().transform.position);
        Assert.Equal(at + new Vector3(0, 0.5f, 0), Named("Death(Clone)").Single().transform.position);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void past_the_last_waypoint_a_loop_restarts_at_waypoint_1_else_the_enemy_stops(bool loop)
    {
        // The route (0, 0), (2, 0), (2, 6) is 8 units long, about 2.7 s at speed 3, so after 3 s
        // the enemy is at the last waypoint; in 0.3 s more a looping enemy heads down toward
        // waypoint index 1 at (2, 0) by about 0.9 units, more than the 0.5 asked, while a
        // non-looping one keeps its y.
        var enemy = Patrol(0, 0, (0, 0), (2, 0), (2, 6));
        enemy.loop = loop;
        Engine.Run(3);
        float y = enemy.transform.position.y;
        Engine.Run(0.3f);
        Assert.Equal(2, enemy.transform.position.x, 1);
        Assert.Equal(loop, enemy.transform.position.y < y - 0.5f);
    }

    [Fact]
    public void a_smart_enemy_walks_to_targets_at_its_height_jumps_to_others_and_switches_lists()
    {
        // With no waypoints and speedy 0.1, the enemy moves 0.1 per frame toward (1, 0), which is
        // at its own height, so five frames put it at x 0.5 and no sound has played yet.
        var enemy = Patrol(0, 0);
        enemy.smart_flag = true;
        enemy.speedy = 0.1f;
        enemy.teleanim = enemy.GetComponent<Animator>();
        enemy.teleSound = Clip("tele");
        enemy.target1 = new[] { new Vector3(1, 0), new Vector3(1, 2) };
        enemy.target2 = new[] { new Vector3(0, 0) };
        Frames(5);
        Assert.Equal(0.5f, enemy.transform.position.x, 4);
        Assert.Equal(-1, enemy.transform.localScale.x);
        Assert.Empty(enemy.audio.oneShots);
        // By frame 12 it has reached (1, 0) and is expected to jump straight to (1, 2), which is
        // at another height, playing the tele animation; two frames later it is at target2's (0,
        // 0), with two sounds played in all.
        Frames(7);
        Assert.Equal(new Vector3(1, 2), enemy.transform.position);
        Assert.Equal("Smart_Otos_ tele", enemy.teleanim.state);
        Frames(2);
        Assert.Equal(Vector3.zero, enemy.transform.position);
        Assert.Equal(2, enemy.audio.oneShots.Count);
    }

    [Fact]
    public void a_drag_with_the_wolf_level_opens_the_menu_and_freezes_time_until_mouse_up_but_not_from_afar()
    {
        // The enemy stands at (4, 0), and the wolf's position is written straight into the static:
        // a height of 0.5 is refused, while 0.2 opens the menu despite the horizontal gap of 4.
        var enemy = Patrol(4, 0, (4, 0));
        Frames();
        WhiteWolfMovement.characterposition = new Vector2(0, 0.5f);
        enemy.gameObject.SendMessage("OnMouseDrag");
        Assert.False(EnemyPatrol.showinventory);
        Assert.Empty(Named("Menu(Clone)"));

        WhiteWolfMovement.characterposition = new Vector2(0, 0.2f);
        enemy.gameObject.SendMessage("OnMouseDrag");
        // A second drag must not spawn a second menu, which Single checks; the menu appears at the
        // enemy's own position.
        enemy.gameObject.SendMessage("OnMouseDrag");
        Assert.True(EnemyPatrol.showinventory && EnemyPatrol.hold_down && EnemyPatrol.smart_otos_stop && EnemyPatrol.power_ups_created);
        Assert.Equal(new Vector2(4, 0), EnemyPatrol.active_enemy_position);
        Assert.Equal(new Vector3(4, 0), Named("Menu(Clone)").Single().transform.position);
        // With timeScale 0 the game clock does not advance over five frames while the menu is
        // open.
        Assert.Equal(0, Time.timeScale);
        float time = Time.time;
        Frames(5);
        Assert.Equal(time, Time.time);

        enemy.gameObject.SendMessage("OnMouseUp");
        Assert.Equal(1, Time.timeScale);
        Assert.False(EnemyPatrol.showinventory || EnemyPatrol.smart_otos_stop);
        // Forcing the flag back on and then only releasing the input shows that a release alone,
        // with no OnMouseUp, closes the inventory on the next frame.
        EnemyPatrol.showinventory = true;
        Input.Release();
        Frames();
        Assert.False(EnemyPatrol.showinventory);
    }

    [Fact]
    public void a_smart_enemy_or_boss_dragged_where_it_walked_opens_its_menu_there()
    {
        // The smart enemy starts at height 0 and the boss at height 3. At 0.5 per frame both reach
        // x 1 in two frames, and the wolf's height is matched to each so that the drag is
        // accepted. The menus are therefore expected at (1, 0) and (1, 3), where the enemies
        // walked to, rather than where they began.
        foreach (MonoBehaviour enemy in new MonoBehaviour[] { Enemy<EnemyPatrol>("Smart Otos", 0, 0), Enemy<BossPatrol>("Dumb Pig 1", 0, 3) })
        {
            Set(enemy, "smart_flag", true);
            Set(enemy, "speedy", 0.5f);
            Set(enemy, "target1", new[] { new Vector3(1, enemy.transform.position.y) });
            Set(enemy, "target2", new Vector3[0]);
            Frames(2);
            WhiteWolfMovement.characterposition = new Vector2(0, enemy.transform.position.y);
            enemy.gameObject.SendMessage("OnMouseDrag");
            enemy.gameObject.SendMessage("OnMouseUp");
        }
        Assert.Equal(new[] { new Vector3(1, 0), new Vector3(1, 3) }, Named("Menu(Clone)").Select(m => m.transform.position));
    }

    [Fact]
    public void the_boss_patrols_opens_its_menu_and_falls_at_the_fourth_crate()
    {
        // The boss starts on its first waypoint at x 1, so it heads for x 4 at velocity (3, 0); no
        // wolf position is set, so characterposition keeps the (0, 0) the Host reset it to, which
        // is the boss's own height.
        var boss = Enemy<BossPatrol>("Dumb Pig 1", 1, 0);
        boss.waypoint = new[] { Obj("Waypoint", x: 1).transform, Obj("Waypoint", x: 4).transform };
        boss.speed = 3;
        boss.move_direction_magnitude = 0.2f;
        boss.pighurtSound = Clip("hurt");
        var played = boss.audio.oneShots;
        Frames(2);
        Assert.Equal(new Vector2(3, 0), boss.rigidbody2D.velocity);
        boss.gameObject.SendMessage("OnMouseDrag");
        Assert.True(BossPatrol.showinventory);
        Assert.Equal(0, Time.timeScale);
        boss.gameObject.SendMessage("OnMouseUp");
        Assert.Equal(1, Time.timeScale);

        Vector3 at = Vector3.zero;
        // Each of the four crates is destroyed and counts one hit, and the Death clone must not
        // exist before a hit's frame runs, so only the fourth hit kills the boss; each hit plays
        // the hurt sound and leaves an explosion, four of each in all.
        for (int hit = 1; hit <= 4; hit++)
        {
            Assert.Empty(Named("Death(Clone)"));
            at = boss.transform.position;
            var crate = Obj("Box", "Crate");
            boss.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(crate));
            Frames();
            Assert.True(crate == null);
            Assert.Equal(hit, boss.hit);
        }
        Assert.Equal("Boss Pig Hurt", boss.anim.state);
        Assert.Equal(4, played.Count);
        Assert.Equal(4, Named("Explosion(Clone)").Length);
        // at holds the position at the fourth hit, so the Death clone is expected 0.5 above where
        // the boss fell.
        Assert.Equal(at + new Vector3(0, 0.5f, 0), Named("Death(Clone)").Single().transform.position);
        Assert.True(boss == null && boss.cratedestroyer == null);
    }

    [Fact]
    public void a_smart_otos_walks_one_list_jumps_to_the_other_and_holds_while_stopped()
    {
        // Built without Enemy<T>, so it has only an Animator; target1 holds one point 0.6 to the
        // right, and covering 0.3 in five frames means a step of 0.06 per frame.
        var otos = Obj("Smart Otos").With<Animator>().AddComponent<smart_otos>();
        otos.target1 = new[] { new Vector2(0.6f, 0) };
        otos.target2 = new[] { new Vector2(0, 2), new Vector2(-0.6f, 2) };
        otos.loop = false;
        Frames(5);
        Assert.NotNull(otos.anim);
        Assert.Equal(0.3f, otos.transform.position.x, 4);
        Assert.Equal((-1f, false), (otos.transform.localScale.x, otos.look_right));
        // After 14 frames it has finished target1, jumped to the first target2 point at height 2
        // and started left toward (-0.6, 2); the x range allows a frame more or less of walking,
        // and walking left shows as scale 1 with look_right true.
        Frames(9);
        Assert.Equal(2, otos.transform.position.y);
        Assert.InRange(otos.transform.position.x, -0.13f, -0.05f);
        Assert.Equal((1f, true), (otos.transform.localScale.x, otos.look_right));

        // The stop flag is a static on EnemyPatrol, yet it also halts this smart_otos.
        EnemyPatrol.smart_otos_stop = true;
        Vector3 at = otos.transform.position;
        Frames(5);
        Assert.Equal(at, otos.transform.position);
    }

    [Fact]
    public void a_smart_otos_opens_its_own_menu_on_a_drag_and_dies_once_under_a_crate()
    {
        // Empty target lists keep the otos still at (2, 1), so the menu position can be checked
        // against it.
        var otos = Enemy<smart_otos>("Smart Otos", 2, 1);
        otos.power_ups_prefab.With<Renderer>().AddComponent<power_ups_script>();
        otos.target1 = otos.target2 = new Vector2[0];
        Frames();
        otos.gameObject.SendMessage("OnMouseDrag");
        otos.gameObject.SendMessage("OnMouseDrag");
        Assert.True(smart_otos.showinventory);
        // Only smart_otos's own showinventory is set while EnemyPatrol's stays false, so the two
        // scripts keep separate flags.
        Assert.False(EnemyPatrol.showinventory);
        Assert.Equal(0, Time.timeScale);
        var menu = Named("Menu(Clone)").Single();
        Assert.Equal(new Vector3(2, 1), menu.transform.position);
        // One frame later the menu has risen 1.1 above the otos and turned opaque, which is
        // expected of the power_ups_script on the prefab.
        Frames();
        Assert.Equal(new Vector3(2, 1 + 1.1f), menu.transform.position);
        Assert.Equal(1, menu.renderer.material.color.a);
        otos.gameObject.SendMessage("OnMouseUp");
        Assert.Equal(1, Time.timeScale);
        Assert.False(smart_otos.showinventory);

        // As with EnemyPatrol, two crates in one frame give one explosion and one Death clone, at
        // (2, 1.5): the otos's height of 1 plus delta_y 0.5.
        GameObject crate = Obj("Crate"), second = Obj("Crate");
        otos.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(crate));
        otos.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(second));
        Frames();
        Assert.True(otos == null && crate == null && otos.cratedestroyer == null);
        Assert.Equal(new Vector3(2, 1.5f), Named("Death(Clone)").Single().transform.position);
        Assert.Single(Named("Explosion(Clone)"));
    }

    [Fact]
    public void a_taken_gum_docks_at_the_menu_and_a_tap_on_it_blows_a_bubble_that_pops_an_enemy()
    {
        // The wolf's power_ups takes the gum when a trigger contact arrives from the object named
        // BioGum glow, moving the glow off to (-100, -100) and playing the pickup sound.
        var wolf = Wolf();
        var pickup = wolf.gameObject.AddComponent<power_ups>();
        pickup.PowerupSound = Clip("powerup");
        var glow = Obj("BioGum glow", x: 1);
        var gum = Obj("Gum").With<Renderer>().AddComponent<bio_gum>();
        gum.inflated_gum_prefab = Prefab("Bubble").With<Rigidbody2D>();
        gum.inflated_gum_prefab.AddComponent<bubble_move>().enemy_meets_bubble = Prefab("Bubbled Otos");
        var enemy = Patrol(4, 0, (4, 0));
        enemy.power_ups_prefab.With<Renderer>().AddComponent<power_ups_script>();
        Frames();
        wolf.gameObject.SendMessage("OnTriggerEnter2D", Col(glow));
        Assert.True(power_ups.biogum_taken);
        Assert.Equal(new Vector3(-100, -100), glow.transform.position);
        Assert.Equal("powerup", wolf.audio.oneShots.Single().name);

        // Two frames after the drag, the menu has moved from (4, 0) to 1.1 above the enemy, and
        // the taken gum sits on it.
        enemy.gameObject.SendMessage("OnMouseDrag");
        Frames(2);
        var menu = GameObject.Find("Menu(Clone)");
        Assert.Equal(new Vector3(4, 1.1f), menu.transform.position);
        Assert.Equal(1, menu.renderer.material.color.a);
        Assert.Equal(menu.transform.position, gum.transform.position);
        Assert.True(bio_gum.move_gum);

        // A tap at the menu's point takes the gum: the gum is destroyed, the taken flag clears and
        // a bubble clone appears at (0, 0), the wolf's position.
        Tap(4, 1.1f);
        Assert.True(gum == null);
        Assert.False(power_ups.biogum_taken);
        var bubble = GameObject.Find("Bubble(Clone)");
        Assert.Equal(Vector3.zero, bubble.transform.position);
        // After the mouse-up, alpha 0 hides the menu, the wolf plays its bubble animation, and the
        // bubble flies right at 1.75 toward the enemy at x 4.
        enemy.gameObject.SendMessage("OnMouseUp");
        Frames();
        Assert.Equal(0, menu.renderer.material.color.a);
        Assert.Equal("WhiteWolfBubble", wolf.anim.state);
        Assert.Equal(new Vector2(1.75f, 0), bubble.rigidbody2D.velocity);
        // The wolf stays at x 0 through these 20 frames (about 0.67 s) and starts moving only
        // after 0.4 s more; by then the bubble is between x 1 and x 4, short of the enemy.
        Frames(20);
        Assert.Equal(0, wolf.transform.position.x);
        Engine.Run(0.4f);
        Assert.True(wolf.transform.position.x > 0);
        Assert.InRange(bubble.transform.position.x, 1, 4);

        // The bubble's trigger contact with the enemy destroys both on the next frame and leaves a
        // Bubbled Otos clone where the enemy stood.
        bubble.SendMessage("OnTriggerEnter2D", Col(enemy));
        Frames();
        Assert.True(bubble == null && enemy == null);
        Assert.True(bubble_move.enemy_dies);
        Assert.Equal(new Vector3(4, 0), GameObject.Find("Bubbled Otos(Clone)").transform.position);
    }

    [Fact]
    public void a_tap_away_from_the_gum_leaves_it_a_bubble_from_the_left_flies_left_and_a_stair_cube_or_a_bubble_destroyer_ends_it()
    {
        Wolf();
        var gum = Obj("Gum").With<Renderer>().AddComponent<bio_gum>();
        gum.inflated_gum_prefab = Prefab("Bubble");
        // The flags are set directly, as if a gum had been taken and a menu were open at (-2, 2).
        power_ups.biogum_taken = smart_otos.showinventory = true;
        power_ups_script.power_ups_pos = new Vector2(-2, 2);
        Frames();
        // The first tap is 0.6 left of power_ups_pos and leaves the gum; the second is 0.4 left
        // and 0.4 up, about 0.57 away, and takes it.
        Tap(-2.6f, 2);
        Assert.False(gum == null);
        Tap(-2.4f, 2.4f);
        Assert.True(gum == null);

        // This bubble is built directly at (0, 0), with the wolf also at (0, 0) and no enemy in
        // the scene, and it is expected to fly left at 1.75.
        var bubble = Obj("Bubble").With<AudioSource>().With<Rigidbody2D>().AddComponent<bubble_move>();
        bubble.PopSound = Clip("pop");
        Frames();
        Assert.Equal(new Vector2(-1.75f, 0), bubble.rigidbody2D.velocity);
        // Hitting a Stair cube plays the pop sound at once, yet the bubble survives two frames and
        // is gone by the fourth.
        bubble.gameObject.SendMessage("OnTriggerEnter2D", Col(Obj("Stair cube")));
        Assert.Equal("pop", bubble.audio.oneShots.Single().name);
        Frames(2);
        Assert.False(bubble == null);
        Frames(2);
        Assert.True(bubble == null);

        // A Stair cube leaves the destroyer alone, while an object named Bubble ends it; destroyer
        // == null holds once the component or its object is destroyed.
        var destroyer = Obj("Bubble destroyer").AddComponent<BubbleDestroyer>();
        destroyer.gameObject.SendMessage("OnTriggerEnter2D", Col(Obj("Stair cube")));
        Frames();
        Assert.False(destroyer == null);
        destroyer.gameObject.SendMessage("OnTriggerEnter2D", Col(Obj("Bubble")));
        Frames();
        Assert.True(destroyer == null);
    }
}
