// The example: plays the engine's part for one level of the game's scripts, on the engine stand-in
// in stubs/. It builds the scene from the real scripts, feeds a walking tap and a double tap on a
// teleporter, reports the contact the engine would find, and runs the frames at 30 fps.
using System;
using UnityEngine;

// Builds a scene of a camera, the wolf, one enemy and a teleporter, then drives it only through
// the host-facing calls: Input.Press, SendMessage, and Engine.Frame or Run. Each Place joins its
// object to the scene at once, so scripts added afterwards get Awake and Main straight away, while
// Start waits for the first frame. Fps30 is the frame length for every run, so Run(1.5f) is 45
// frames, Run(0.1f) three and Run(3) ninety.
const float Fps30 = 1 / 30f;

GameObject Place(string name, float x, float y, string tag = "Untagged")
{
    var g = new GameObject(name) { tag = tag };
    g.transform.position = new Vector3(x, y);
    return g;
}

// The MainCamera tag is what lets Camera.main find this camera.
var camera = Place("Main Camera", 0, 0, "MainCamera").AddComponent<Camera>();
camera.transform.position = new Vector3(0, 0, -10);

var wolfObject = Place("White Wolf", 0, 0, "Player");
wolfObject.AddComponent<Animator>();
wolfObject.AddComponent<AudioSource>();
wolfObject.AddComponent<Rigidbody2D>();
var wolfCollider = wolfObject.AddComponent<Collider2D>();
var wolf = wolfObject.AddComponent<WhiteWolfMovement>();
// A prefab stays out of the scene, so Find and the frame's broadcasts skip it until it is
// instantiated.
wolf.touchPrefab = GameObject.Prefab("Touch marker");
wolf.touchPrefab.AddComponent<Renderer>();
var health = wolfObject.AddComponent<HealthScript>();
health.healthSound = new AudioClip("heartbeat", 1);
(health.x, health.y, health.w, health.h, health.originalWidth, health.originalHeight) = (20, 20, 40, 200, 1024, 768);
health.Foreground = new Texture2D("health bar");

var enemyObject = Place("Dumb Otos", 6, 0, "Enemy");
enemyObject.AddComponent<Rigidbody2D>();
enemyObject.AddComponent<Animator>();
enemyObject.AddComponent<AudioSource>();
var enemy = enemyObject.AddComponent<EnemyPatrol>();
enemy.waypoint = new[] { Place("Waypoint 0", 6, 0).transform, Place("Waypoint 1", 9, 0).transform, Place("Waypoint 2", 6, 0).transform };
enemy.speed = 1.5f;
enemy.move_direction_magnitude = 0.1f;

var teleporterObject = Place("Teleporter", -4, 0);
teleporterObject.AddComponent<Animator>();
teleporterObject.AddComponent<AudioSource>();
var teleporter = teleporterObject.AddComponent<Teleporter>();
teleporter.target = Place("Teleporter target", 12, 3);
teleporter.teleportSound = new AudioClip("teleport", 1);

void Report(string moment) => Console.WriteLine(
    $"> {moment}: wolf at {wolf.transform.position} (scale x {wolf.transform.localScale.x}), " +
    $"enemy at {enemy.transform.position}, health {HealthScript.val:F3}");

// Start runs on this first frame, so the first report comes after every script's Start.
Engine.Frame(Fps30);
Report("start");

// The camera is at (0, 0, -10) with orthographicSize 5 on a 1024 by 768 screen, so one pixel is
// 10/768 world units and (-4, 0) maps to (204.8, 384, 10). The press lasts only the next frame.
Input.Press(camera.WorldToScreenPoint(new Vector3(-4, 0)));
Console.WriteLine("> a tap at (-4, 0)");
Engine.Run(1.5f, Fps30);
Report("after 1.5 s");

Console.WriteLine("> a double tap on the teleporter, and the wolf in its trigger");
teleporterObject.SendMessage("OnMouseUp");
Engine.Run(0.1f, Fps30);
teleporterObject.SendMessage("OnMouseUp");
// The wolf's collider is handed over as the message's single argument, the way the engine passes
// the contact.
teleporterObject.SendMessage("OnTriggerStay2D", wolfCollider);
Console.WriteLine($"> teleported: {string.Join(", ", teleporter.anim.triggers)}, " +
    $"sound {teleporter.audio.oneShots.Count} time(s), wolf now at {wolf.transform.position}");

Engine.Run(3, Fps30);
Report("after 3 s more");
// drawn holds only the last frame's OnGUI output, because each frame clears it before broadcasting
// OnGUI.
var bar = GUI.drawn[0].rect;
Console.WriteLine($"> health bar drawn at ({bar.x}, {bar.y}), {bar.width} wide and {bar.height:F1} high");
