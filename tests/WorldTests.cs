/*
 * Covers the world components: crates and their breakers, gravity locks and zones, music players
 * and keys, camera following and projection, the tile puzzle, flashing lights, touch spawning and
 * the tilted ball. Each test adds components to named objects and wires their fields directly or
 * by name through Set. Events come from sending Unity message names or from Input, after which the
 * test steps frames or runs seconds. It then checks positions, Physics2D.gravity, audio, and what
 * was spawned or destroyed. Statics such as Physics2D.gravity and Puzzle.puzzle_over carry results
 * between components.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Crates, gravity, music, cameras, the puzzle, lights, taps and rolling.</summary>
public class WorldTests : Host
{
    [Fact]
    public void a_crate_cracks_at_once_and_explodes_after_the_delay()
    {
        var breaker = Obj("Breaker").With<AudioSource>().AddComponent<CrateBreakEffect>();
        breaker.explosion = Prefab("Explosion").transform;
        breaker.time = 0.5f;
        breaker.cratedestroy = Clip("crack");
        var crate = Obj("Box", "Crate", x: 3);
        // The crack sound plays on entry, but the crate survives 0.4 s and is only replaced by an
        // explosion at its position (3, 0) once the 0.5 s delay has passed.
        breaker.gameObject.SendMessage("OnTriggerEnter2D", Col(crate));
        Assert.Equal("crack", breaker.audio.oneShots.Single().name);
        Engine.Run(0.4f);
        Assert.False(crate == null);
        Assert.Null(GameObject.Find("Explosion(Clone)"));
        Engine.Run(0.2f);
        Assert.True(crate == null);
        Assert.Equal(new Vector3(3, 0), GameObject.Find("Explosion(Clone)").transform.position);
    }

    [Fact]
    public void a_crate_breaker_with_its_own_crate_leaves_others_alone_and_the_destroyer_removes_itself()
    {
        var onHit = Obj("Breaker").With<AudioSource>().AddComponent<CrateBreakOnCollision>();
        var destroyer = Obj("Destroyer").With<AudioSource>().AddComponent<CrateDestroyer>();
        foreach (Component c in new Component[] { onHit, destroyer })
        {
            Set(c, "explosion", Prefab("Explosion").transform);
            // Both breaker types get the same fields by name, each with its own crate at x 2,
            // named and tagged "Crate".
            Set(c, "Crate", Obj("Crate", "Crate", x: 2));
        }
        // The stranger shares the crates' name and tag, yet neither breaker acts on it: only the
        // very object assigned to Crate counts.
        var stranger = Obj("Crate", "Crate");
        onHit.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(stranger));
        destroyer.gameObject.SendMessage("OnTriggerEnter2D", Col(stranger));
        Frames();
        Assert.False(stranger == null || onHit.Crate == null || destroyer.Crate == null);
        Assert.Null(GameObject.Find("Explosion(Clone)"));

        onHit.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(onHit.Crate));
        destroyer.gameObject.SendMessage("OnTriggerEnter2D", Col(destroyer.Crate));
        Frames();
        // Each breaker then destroys its own crate with an explosion, two in all. CrateDestroyer
        // also removes its own component while its GameObject stays.
        Assert.True(onHit.Crate == null && destroyer.Crate == null && destroyer == null);
        Assert.Null(destroyer.gameObject.GetComponent<CrateDestroyer>());
        Assert.NotNull(GameObject.Find("Destroyer"));
        Assert.Equal(2, Named("Explosion(Clone)").Length);
    }

    [Fact]
    public void gravity_locks_hold_blocks_until_the_wolf_bricks_are_pushed_and_jumpers_sound()
    {
        var wolf = Obj("Wolf");
        var holder = Obj("Holder").With<Rigidbody2D>().AddComponent<CrateGravityLock>();
        holder.Crate = Obj("Crate").With<Rigidbody2D>();
        holder.Wolf = wolf;
        var block = Obj("Block").With<Rigidbody2D>().AddComponent<GravityOnWolfContact>();
        block.Wolf = wolf;
        var brick = Obj("Brick").With<Rigidbody2D>().AddComponent<BrickGravity>();
        brick.speed = 50;
        var jumper = Obj("Jumper pad").With<AudioSource>().AddComponent<jumper>();
        Frames();
        // After the first frame the holder has gravity 0, the crate it holds 1 and the block 0.
        // The brick moves up at velocity (0, 1), covering Dt in that frame.
        Assert.Equal((0f, 1f, 0f), (holder.rigidbody2D.gravityScale, holder.Crate.rigidbody2D.gravityScale, block.rigidbody2D.gravityScale));
        Assert.Equal(new Vector2(0, 1), brick.rigidbody2D.velocity);
        Assert.Equal(Dt, brick.transform.position.y, 5);

        // An object named "Jumper(Clone)" is neither the wolf nor an exact "Jumper": the holder's
        // crate keeps gravity 1, the block stays at 0 and the jumper is silent.
        var rock = Obj("Jumper(Clone)");
        holder.gameObject.SendMessage("OnTriggerStay2D", Col(rock));
        block.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(rock));
        jumper.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(rock));
        Assert.Equal((1f, 0f), (holder.Crate.rigidbody2D.gravityScale, block.rigidbody2D.gravityScale));
        Assert.Empty(jumper.audio.oneShots);

        // The wolf staying in the holder's trigger drops its crate's gravity to 0, and touching
        // the block raises the block's gravity to 10. Only an object named exactly "Jumper" plays
        // the jumper's sound.
        holder.gameObject.SendMessage("OnTriggerStay2D", Col(wolf));
        block.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(wolf));
        jumper.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Obj("Jumper")));
        Assert.Equal((0f, 10f), (holder.Crate.rigidbody2D.gravityScale, block.rigidbody2D.gravityScale));
        Assert.Single(jumper.audio.oneShots);
    }

    [Fact]
    public void gravity_zones_give_lift_gravity_while_the_lift_stays_and_restore_it_when_it_leaves()
    {
        var zone = Obj("Zone").With<Animator>().AddComponent<GravityZone>();
        zone.anim = zone.GetComponent<Animator>();
        (zone.GravityY, zone.ActiveGravityY, zone.lift) = (-9, 4, Obj("Lift"));
        Frames();
        // On its first frame the zone sets gravity to (0, GravityY), and a rock staying changes
        // nothing. The lift staying switches to (0, ActiveGravityY) and the lift animation; the
        // lift leaving restores GravityY and the idle state.
        Assert.Equal(new Vector2(0, -9), Physics2D.gravity);
        zone.gameObject.SendMessage("OnTriggerStay2D", Col(Obj("Rock")));
        Assert.Equal(new Vector2(0, -9), Physics2D.gravity);
        zone.gameObject.SendMessage("OnTriggerStay2D", Col(zone.lift));
        Assert.Equal((new Vector2(0, 4), "WhiteWolfLift"), (Physics2D.gravity, zone.anim.state));
        zone.gameObject.SendMessage("OnTriggerExit2D", Col(zone.lift));
        Assert.Equal((new Vector2(0, -9), "WhiteWolf_Idle"), (Physics2D.gravity, zone.anim.state));

        var liftZone = Obj("Lift zone").AddComponent<LiftGravityZone>();
        (liftZone.NormalGravityX, liftZone.NormalGravityY, liftZone.LiftGravityY, liftZone.lift) = (2, -5, 6, zone.lift);
        Frames();
        // LiftGravityZone starts with its normal (2, -5). The lift gets (0, 6), with x zeroed, and
        // leaving restores both normal components.
        Assert.Equal(new Vector2(2, -5), Physics2D.gravity);
        liftZone.gameObject.SendMessage("OnTriggerStay2D", Col(zone.lift));
        Assert.Equal(new Vector2(0, 6), Physics2D.gravity);
        liftZone.gameObject.SendMessage("OnTriggerExit2D", Col(zone.lift));
        Assert.Equal(new Vector2(2, -5), Physics2D.gravity);
    }

    [Fact]
    public void the_music_player_plays_on_through_loads_and_music_is_spawned_once_or_removed()
    {
        var player = Obj("Music player").With<AudioSource>().AddComponent<MusicPlayer>();
        player.otherClip = Clip("theme");
        var song = Prefab("Song");
        var persist = Prefab("Persist");
        persist.AddComponent<MusicPersist>().music = song;
        // An instance of the persist prefab is made so that its MusicPersist spawns the song, and
        // exactly one Song(Clone) is expected.
        UnityEngine.Object.Instantiate(persist, Vector3.zero, Quaternion.identity);
        var old = Obj("Music");
        Obj("Remover").AddComponent<MusicRemover>();
        Frames();
        // After a frame the player plays its otherClip, and MusicRemover has removed the object
        // named "Music".
        Assert.Equal("theme", player.audio.clip.name);
        Assert.True(player.audio.isPlaying);
        Assert.True(old == null);
        Assert.Single(Named("Song(Clone)"));

        // Stopping the source is undone within a frame. After a level load and 1.5 s, the player
        // object still exists and is playing.
        player.audio.Stop();
        Frames();
        Assert.True(player.audio.isPlaying);
        Application.LoadLevel(1);
        Engine.Run(1.5f);
        Assert.False(player == null);
        Assert.True(player.audio.isPlaying);
    }

    [Fact]
    public void the_music_changes_once_the_enemies_are_gone_and_music_keys_come_and_go()
    {
        var change = Obj("Change").With<AudioSource>().AddComponent<ChangeAudio>();
        change.Sound8_2 = Prefab("Calm");
        change.audio.clip = Clip();
        change.audio.Play();
        var enemy = Obj("Otos", "Enemy");
        var key = Obj("Key spawner", x: 1).AddComponent<MusicKey>();
        key.prefab = Prefab("Music key", "MusicKey");
        var collector = Obj("Collector").AddComponent<MusicKeyCollector>();
        Frames();
        Assert.True(change.audio.isPlaying);
        // Once the last enemy is destroyed, the current track stops within three frames and a
        // single Calm instance is spawned.
        UnityEngine.Object.Destroy(enemy);
        Frames(3);
        Assert.False(change.audio.isPlaying);
        Assert.Single(Named("Calm(Clone)"));

        // After 4.1 s the spawner has made two MusicKey-tagged objects, the first at its position
        // (1, 0). The collector destroys a key but leaves an untagged rock.
        Engine.Run(4.1f);
        var keys = GameObject.FindGameObjectsWithTag("MusicKey");
        Assert.Equal(2, keys.Length);
        Assert.Equal(new Vector3(1, 0), keys[0].transform.position);
        collector.gameObject.SendMessage("OnTriggerEnter2D", Col(keys[0]));
        collector.gameObject.SendMessage("OnTriggerEnter2D", Col(Obj("Rock")));
        Frames();
        Assert.Single(GameObject.FindGameObjectsWithTag("MusicKey"));
        Assert.NotNull(GameObject.Find("Rock"));
    }

    [Fact]
    public void the_view_eases_after_its_target_inside_its_clamps_and_layers_follow_the_character()
    {
        var wolf = Obj("Wolf", x: 3, y: 1);
        var view = Obj("View", x: -8).AddComponent<SmoothFollow2D>();
        (view.target, view.clamp_x, view.clamp_y) = (wolf.transform, new Vector2(-5, 5), new Vector2(-2, 2));
        Frames();
        // Starting at x -8, the view is inside the x clamp of -5..5 after one frame and eases to
        // the target (3, 1) within 3 s. A target at (20, -20) is held at the clamp corner (5, -2).
        Assert.InRange(view.transform.position.x, -5, -4);
        Engine.Run(3);
        Assert.Equal((3, 1), (Math.Round(view.transform.position.x, 2), Math.Round(view.transform.position.y, 2)));
        wolf.transform.position = new Vector3(20, -20);
        Engine.Run(3);
        Assert.Equal((5, -2), (Math.Round(view.transform.position.x, 2), Math.Round(view.transform.position.y, 2)));

        var near = Obj("Near").AddComponent<Parallax>();
        var far = Obj("Far").AddComponent<Parallax>();
        (near.Char, near.offset, near.FollowCharacter, far.Char, far.offset) = (wolf.transform, 4, true, wolf.transform, 4);
        var follower = Obj("Follower").AddComponent<FollowTransform>();
        (follower.targetTransform, follower.faceForward) = (wolf.transform, true);
        Frames();
        // With the wolf moved to x 30, the near layer, which follows the character, ends at x 2.5
        // and the far one at -2.5. The follower copies the wolf's position, and with faceForward
        // its forward turns to +x, the wolf's forward after 90° about y.
        wolf.transform.position = new Vector3(30, 2, 1);
        wolf.transform.rotation = Quaternion.Euler(0, 90, 0);
        Frames();
        Assert.Equal((2.5f, -2.5f), (near.transform.position.x, far.transform.position.x));
        Assert.Equal(wolf.transform.position, follower.transform.position);
        Assert.Equal(1, follower.transform.forward.x, 4);
    }

    [Fact]
    public void the_oblique_camera_puts_its_near_plane_through_the_plane_object()
    {
        // The plane object is placed at y 2, the height the depth check below uses.
        cam.gameObject.AddComponent<ObliqueNear>().plane = Obj("Water", y: 2).transform;
        var perspective = new Matrix4x4();
        (perspective[0], perspective[5], perspective[10], perspective[11], perspective[14]) = (1.4f, 1.8f, -1.006f, -1, -0.6f);
        // Unity's Matrix4x4 indexer is column-major, so the assignments above set the diagonal to
        // 1.4, 1.8 and -1.006, row 3 column 2 to -1 and row 2 column 3 to -0.6, the layout of a
        // perspective projection.
        cam.projectionMatrix = perspective;
        Frames();
        // Depth takes the world point (1, y, 5) through the view and projection matrices and
        // returns the normalized z after division by w.
        float Depth(float y)
        {
            Vector3 p = cam.worldToCameraMatrix.MultiplyPoint(new Vector3(1, y, 5));
            Vector4 clip = cam.projectionMatrix * new Vector4(p.x, p.y, p.z, 1);
            return clip.z / clip.w;
        }
        // A normalized z of -1 is the near plane, so after ObliqueNear has run, points at the
        // plane's height of y 2 lie on it and points at y 0 do not.
        Assert.Equal(-1, Depth(2), 3);
        Assert.NotEqual(-1, Depth(0), 1);
    }

    [Fact]
    public void a_tile_turns_each_click_and_the_puzzle_blooms_only_when_every_tile_is_level()
    {
        // Sixteen tiles tagged "pieces" are made. Only tile 5 gets the flora, its position and the
        // sound, and it starts rotated 90°.
        var tiles = Enumerable.Range(0, 16).Select(_ => Obj("Tile", "pieces").With<AudioSource>().AddComponent<Puzzle>()).ToArray();
        var tile = tiles[5];
        (tile.Flora, tile.FloraPos, tile.CompletedSound) = (Prefab("Flora"), Obj("Bed", x: 4), Clip("done"));
        tile.transform.rotation = Quaternion.Euler(0, 0, 90);
        Frames();
        // Each tile finds all 16 pieces.
        Assert.Equal(16, tile.puzzle_piece.Length);
        // Each click turns the tile 90°, so the expected angles run 180, 270, then 0. No flora
        // appears during these clicks; the fourth click completes the puzzle, leaving the tile at
        // 0 and spawning the flora at the bed (4, 0).
        for (int click = 1; click <= 3; click++)
        {
            Click(tile);
            Assert.Equal((90 + 90 * click) % 360, tile.transform.rotation.eulerAngles.z, 2);
        }
        Assert.Null(GameObject.Find("Flora(Clone)"));
        Click(tile);
        Assert.True(Puzzle.puzzle_over);
        Assert.Equal(0, tile.transform.rotation.eulerAngles.z, 2);
        Assert.Equal(new Vector3(4, 0), GameObject.Find("Flora(Clone)").transform.position);
        (tiles[0].Flora, tiles[0].FloraPos) = (tile.Flora, tile.FloraPos);
        // Tile 0 gets the flora too, and clicking both tiles again shows that completion happens
        // once: still one flora and one completion sound.
        Click(tile);
        Click(tiles[0]);
        Assert.Single(Named("Flora(Clone)"));
        Assert.Single(tile.audio.oneShots);

        var collector = Obj("Collector").With<AudioSource>().AddComponent<PuzzlePieceCollector>();
        var piece = Obj("Piece", "Puzzle");
        // A Puzzle-tagged object entering the collector is destroyed with one sound.
        collector.gameObject.SendMessage("OnTriggerEnter2D", Col(piece));
        Frames();
        Assert.True(piece == null);
        Assert.Single(collector.audio.oneShots);
    }

    [Fact]
    public void a_flashing_light_waits_then_dims_a_press_on_a_collider_spawns_and_a_tilted_ball_rolls()
    {
        // The lamp is set to flash, with a 0.3 timer and lighting 1, for the checks below.
        var lamp = Obj("Lamp").With<Light>().AddComponent<Lighting>();
        (lamp.flashFlg, lamp.flashTimer, lamp.lighting) = (true, 0.3f, 1);
        var toucher = Obj("Toucher", x: -2).AddComponent<touch>();
        toucher.dd = Prefab("Spark");
        Obj("Box", x: 2).With<Collider>();
        var ball = Obj("Ball", x: -6).With<Rigidbody>().With<Collider>().AddComponent<RollABall>();
        ball.speed = 50;
        Input.acceleration = new Vector3(1, 0, 0);
        Frames();
        // The lamp is off after the first frame. A press at (0, 3), where there is no collider,
        // spawns nothing, and after 0.2 s the intensity is 1.
        Assert.False(lamp.light.enabled);
        Input.Press(cam.WorldToScreenPoint(new Vector3(0, 3)));
        Engine.Run(0.2f);
        Assert.Equal(1, lamp.light.intensity);
        Assert.Null(GameObject.Find("Spark(Clone)"));

        // A press over the box at (2, 0.2), followed by a key press, leads to two sparks, the
        // first at the toucher's position (-2, 0).
        Input.Press(cam.WorldToScreenPoint(new Vector3(2, 0.2f)));
        Frames();
        Input.PressKey();
        // After 0.3 s the lamp is lit, and over the next 0.3 s its intensity falls by 0.3, a rate
        // of 1 per second.
        Engine.Run(0.3f);
        Assert.True(lamp.light.enabled);
        float intensity = lamp.light.intensity;
        Engine.Run(0.3f);
        Assert.Equal(intensity - 0.3f, lamp.light.intensity, 3);
        var sparks = Named("Spark(Clone)");
        Assert.Equal(2, sparks.Length);
        Assert.Equal(new Vector3(-2, 0), sparks[0].transform.position);

        // An acceleration of 1 on x moves the ball along z, between 0.2 and 0.5 over the run. Its
        // x rotation is the distance over π times 360 degrees, the turn of a ball of diameter 1
        // rolling that far without slipping.
        float rolled = ball.transform.position.z;
        Assert.InRange(rolled, 0.2f, 0.5f);
        Assert.Equal(rolled / MathF.PI * 360, ball.transform.rotation.eulerAngles.x, 1);
    }
}
