/*
 * Moves a boss enemy in one of two ways: along scene waypoints by setting its Rigidbody2D velocity
 * or, when smart_flag is set, by stepping its transform through the target1 list and then the
 * target2 list in turn. Either way it holds still while the static showinventory is true. Crates
 * that hit it are destroyed with a sound, an explosion and a hurt animation, and the fourth hit
 * spawns death_otos above the boss and destroys the boss and cratedestroyer. Dragging the mouse
 * over it while the player's y is within 0.3 units freezes time, sets shared static flags and
 * spawns a power-up clone. Releasing the mouse restores time. The static fields are shared by all
 * instances.
 */
using System;

[Serializable]
public class BossPatrol : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Waypoint mode reads Length every frame, so this must be assigned even when smart_flag is
    /// set.
    /// </summary>
    public UnityEngine.Transform[] waypoint = null;
    public float speed = 1;
    /// <summary>
    /// A loop restart sets this to 1, not 0, so waypoint[0] is visited only on the first pass; with
    /// three waypoints the order is 0,1,2,1,2,1,...
    /// </summary>
    private int currentWaypoint = 0;
    /// <summary>
    /// In waypoint mode this decides whether to restart after the last waypoint; in smart mode it
    /// picks the list, true for target1 and false for target2, and is flipped each time a list is
    /// finished.
    /// </summary>
    public bool loop = true;
    public UnityEngine.GameObject death_otos = null;
    public UnityEngine.GameObject death_otos_instance = null;
    public UnityEngine.Animator anim = null;
    public UnityEngine.Transform explosion = null;
    /// <summary>
    /// Counts crate hits; checkhit acts only when this equals exactly 4.
    /// </summary>
    public int hit = 0;
    public UnityEngine.AudioClip pighurtSound = null;
    public float time = 0;
    /// <summary>
    /// Vertical offset above the boss at which death_otos is spawned.
    /// </summary>
    public float delta_y = 0;
    public UnityEngine.GameObject cratedestroyer = null;
    [NonSerialized]
    public static bool showinventory = false;
    public UnityEngine.Texture power_ups = null;
    public UnityEngine.Vector2 enemy_position = new UnityEngine.Vector2();
    public UnityEngine.Vector2 enemy_position_screen = new UnityEngine.Vector2();
    public UnityEngine.GameObject power_ups_prefab = null;
    public UnityEngine.GameObject power_ups_clone = null;
    public bool look_right = false;
    [NonSerialized]
    public static UnityEngine.Vector2 active_enemy_position = new UnityEngine.Vector2();
    [NonSerialized]
    public static bool BioGum_show = false;
    [NonSerialized]
    public static bool hold_down = false;
    /// <summary>
    /// Arrival radius: once the distance to the current waypoint drops below this, the boss flips
    /// and moves on to the next waypoint.
    /// </summary>
    public float move_direction_magnitude = 0;
    [NonSerialized]
    public static bool power_ups_created = false;
    [NonSerialized]
    public static bool smart_otos_stop = false;
    public bool smart_flag = false;
    public UnityEngine.Vector3[] target1 = null;
    public UnityEngine.Vector3[] target2 = null;
    private UnityEngine.Vector3[] target = null;
    public int current_target1 = 0;
    public int current_target2 = 0;
    /// <summary>
    /// Maximum distance per frame passed to MoveTowards in smart mode; it is not multiplied by
    /// deltaTime, so the step is fixed per frame.
    /// </summary>
    public float speedy = 0;

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
        // The hurt animation in OnCollisionEnter2D needs this Animator to be present.
        anim = (UnityEngine.Animator)this.GetComponent("Animator");
    }

    public virtual void Update()
    {
        // Starts at zero. The loop-restart branch leaves it unchanged, so the body stops for that
        // one frame.
        UnityEngine.Vector2 velocity = default(UnityEngine.Vector2);
        if (!showinventory)
        {
            if (!smart_flag)
            {
                if (currentWaypoint < waypoint.Length)
                {
                    var target = waypoint[currentWaypoint].position;
                    var toWaypoint = target - transform.position;
                    velocity = rigidbody2D.velocity;
                    enemy_position = transform.position;
                    enemy_position_screen = UnityEngine.Camera.main.WorldToScreenPoint(enemy_position);
                    // Far from the waypoint, the boss heads straight at it; e.g. toWaypoint (3,4)
                    // with speed 2 gives velocity (1.2,1.6), and z is dropped in the conversion to
                    // Vector2.
                    if (toWaypoint.magnitude >= move_direction_magnitude)
                    {
                        velocity = toWaypoint.normalized * speed;
                    }
                    else
                    {
                        // Within the radius, the sprite is mirrored and the index advances, and
                        // velocity keeps the value read from the rigidbody above, so the boss
                        // coasts for this frame.
                        UnityEngine.Vector3 flippedScale = transform.localScale;
                        flippedScale.x = -transform.localScale.x;
                        transform.localScale = flippedScale;
                        currentWaypoint++;
                    }
                }
                else
                {
                    // The index goes back to 1 and not 0; see currentWaypoint.
                    if (loop)
                    {
                        currentWaypoint = 1;
                    }
                    else
                    {
                        // Without looping, every later frame lands here and the boss stays
                        // stopped.
                        velocity = UnityEngine.Vector2.zero;
                    }
                }

                rigidbody2D.velocity = velocity;
                if (UnityEngine.Input.GetMouseButtonUp(0))
                {
                    showinventory = false;
                }
            }
            else
            {
                if (loop)
                {
                    if (current_target1 < target1.Length)
                    {
                        // If the target is within 0.3 units vertically, the boss turns and slides
                        // toward it; otherwise it snaps onto the target, so points on other
                        // heights are reached in one frame.
                        if (UnityEngine.Mathf.Abs(transform.position.y - target1[current_target1].y) < 0.3f)
                        {
                            getDirection(transform.position, target1[current_target1]);
                            // MoveTowards returns the target exactly once the remaining distance
                            // is at most speedy, which lets the equality test below advance the
                            // index.
                            transform.position = UnityEngine.Vector3.MoveTowards(transform.position, target1[current_target1], this.speedy);
                            if (transform.position == target1[current_target1])
                            {
                                current_target1++;
                            }
                        }
                        else
                        {
                            transform.position = target1[current_target1];
                            current_target1++;
                        }
                    }
                    else
                    {
                        // The index only ever rises by one, so it reaches exactly Length; the boss
                        // then switches to target2, starting from its first point.
                        if (current_target1 == target1.Length)
                        {
                            loop = false;
                            current_target1 = 0;
                        }
                    }
                }
                else
                {
                    if (current_target2 < target2.Length)
                    {
                        if (UnityEngine.Mathf.Abs(transform.position.y - target2[current_target2].y) < 0.3f)
                        {
                            getDirection(transform.position, target2[current_target2]);
                            transform.position = UnityEngine.Vector3.MoveTowards(transform.position, target2[current_target2], speedy);
                            if (transform.position == target2[current_target2])
                            {
                                current_target2++;
                            }
                        }
                        else
                        {
                            transform.position = target2[current_target2];
                            current_target2++;
                        }
                    }
                    else
                    {
                        // After the last target2 point, control goes back to target1 from its
                        // start, so the two lists alternate forever.
                        if (current_target2 == target2.Length)
                        {
                            loop = true;
                            current_target2 = 0;
                        }
                    }
                }
            }
        }
    }

    public virtual void OnCollisionEnter2D(UnityEngine.Collision2D col)
    {
        // The null check on death_otos_instance blocks further hits in the same frame after the
        // fourth hit, because Destroy(gameObject) takes effect only at the end of the frame.
        if (col.gameObject.tag == "Crate" && death_otos_instance == null)
        {
            UnityEngine.Object.Destroy(col.gameObject);
            audio.PlayOneShot(pighurtSound);
            UnityEngine.Object.Instantiate(explosion, transform.position, UnityEngine.Quaternion.identity);
            anim.Play("Boss Pig Hurt");
            // The counter must rise before checkhit reads it.
            hit++;
            this.checkhit();
        }
    }

    public virtual void checkhit()
    {
        // Exactly 4, so a fifth hit could never trigger this again.
        if (hit == 4)
        {
            death_otos_instance = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(death_otos, new UnityEngine.Vector2(transform.position.x, transform.position.y + delta_y), UnityEngine.Quaternion.identity);
            // The cratedestroyer object goes together with the boss.
            UnityEngine.Object.Destroy(cratedestroyer);
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    /// <summary>
    /// Unity calls this on every frame of a drag, so create_fab repeats each frame while its y test
    /// holds. smart_otos_stop is set even when that test fails.
    /// </summary>
    public virtual void OnMouseDrag()
    {
        this.create_fab();
        smart_otos_stop = true;
    }

    /// <summary>
    /// Runs on release whether or not create_fab ever passed its test. It always resumes time and
    /// clears both flags.
    /// </summary>
    public virtual void OnMouseUp()
    {
        showinventory = false;
        UnityEngine.Time.timeScale = 1;
        smart_otos_stop = false;
    }

    public virtual void OnMouseExit()
    {
    }

    public virtual void OnMouseEnter()
    {
    }

    public virtual void create_fab()
    {
        // Acts only when the player's y, read from WhiteWolfMovement.characterposition, is within
        // 0.3 units of the boss's y.
        if (UnityEngine.Mathf.Abs(WhiteWolfMovement.characterposition.y - transform.position.y) < 0.3f)
        {
            this.anim_playing();
            showinventory = true;
            hold_down = true;
            // Zero timeScale stops physics and scaled time. Update still runs, but showinventory
            // keeps it from moving the boss.
            UnityEngine.Time.timeScale = 0;
            // Each boss gets one power-up clone, placed where the boss stands, in waypoint mode
            // and in smart mode alike.
            if (power_ups_clone == null)
            {
                power_ups_clone = (UnityEngine.GameObject)(UnityEngine.Object.Instantiate(power_ups_prefab, transform.position, UnityEngine.Quaternion.identity));
            }

            // The static is overwritten by whichever boss was dragged last.
            active_enemy_position = gameObject.transform.position;
            BioGum_show = true;
            UnityEngine.Debug.Log(this.gameObject.name);
            power_ups_created = true;
        }
    }

    public virtual void anim_playing()
    {
    }

    public virtual void getDirection(UnityEngine.Vector2 otos_pos, UnityEngine.Vector2 target_pos)
    {
        // Boss minus target, so a positive or zero x means the target is to the left or straight
        // ahead.
        UnityEngine.Vector2 direction = otos_pos - target_pos;
        // Example: boss at x=5 and target at x=2 give +3, so scale (1,1,-1) and look_right true.
        // Boss at x=2 and target at x=5 give -3, so scale (-1,1,-1) and look_right false.
        if (direction.x >= 0)
        {
            this.transform.localScale = new UnityEngine.Vector3(1, 1, -1);
            this.look_right = true;
        }
        else
        {
            if (direction.x < 0)
            {
                this.transform.localScale = new UnityEngine.Vector3(-1, 1, -1);
                this.look_right = false;
            }
        }
    }
}
