/*
 * Moves an enemy either along a waypoint chain by setting its Rigidbody2D velocity or, when
 * smart_flag is set, across two alternating lists of target points, walking to targets at its own
 * height and teleporting to the rest. The static showinventory flag is shared by every instance,
 * and while it is true no enemy moves. create_fab sets it when the player drags an enemy at
 * roughly the player's height, and it also pauses the game with Time.timeScale 0 until OnMouseUp
 * restores it. Touching an object named Crate destroys the enemy, that crate and cratedestroyer,
 * and leaves an explosion and a death_otos object.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyPatrol : MonoBehaviour
{
	public Transform[] waypoint;

	public float speed = 1;

	public float speedy;

	public Animator teleanim;

	public AudioClip teleSound;

	private int currentWaypoint;

	public bool loop = true;

	public GameObject Crate;

	public GameObject death_otos;

	public GameObject death_otos_instance;

	public Animator anim;

	public Transform explosion;

	public float time;

	public float delta_y;

	public GameObject cratedestroyer;

	[NonSerialized]
	public static bool showinventory;

	public Texture power_ups;

	public Vector2 enemy_position;

	public Vector2 enemy_position_screen;

	public GameObject power_ups_prefab;

	public GameObject power_ups_clone;

	public bool look_right;

	[NonSerialized]
	public static Vector2 active_enemy_position;

	[NonSerialized]
	public static bool BioGum_show;

	[NonSerialized]
	public static bool hold_down;

	public float move_direction_magnitude;

	[NonSerialized]
	public static bool power_ups_created;

	[NonSerialized]
	public static bool smart_otos_stop;

	public bool smart_flag;

	public Vector3[] target1;

	public Vector3[] target2;

	private Vector3[] target;

	public int current_target1;

	public int current_target2;

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		anim = (Animator)GetComponent("Animator");
	}

	public virtual void Update()
	{
		if (!showinventory)
		{
			if (!smart_flag)
			{
				Vector2 velocity = Vector2.zero;
				if (currentWaypoint < waypoint.Length)
				{
					Vector3 position = waypoint[currentWaypoint].position;
					Vector3 toWaypoint = position - transform.position;
					velocity = rigidbody2D.velocity;
					enemy_position = transform.position;
					enemy_position_screen = Camera.main.WorldToScreenPoint(enemy_position);
					// Within move_direction_magnitude of the waypoint the enemy flips horizontally
					// and moves on to the next index, keeping for that frame the velocity read
					// from the rigidbody above.
					if (toWaypoint.magnitude >= move_direction_magnitude)
					{
						velocity = toWaypoint.normalized * speed;
					}
					else
					{
						Vector3 localScale = transform.localScale;
						localScale.x = -transform.localScale.x;
						transform.localScale = localScale;
						currentWaypoint++;
					}
				}
				else if (loop)
				{
					// Once every waypoint is passed, the velocity stays zero for this frame and
					// the patrol restarts at index 1, so waypoint 0 is reached only on the first
					// pass.
					currentWaypoint = 1;
				}
				else
				{
					velocity = Vector2.zero;
				}
				rigidbody2D.velocity = velocity;
			}
			else if (loop)
			{
				// In smart mode the loop field selects the route: true runs target1 and false runs
				// target2, and finishing either list flips it to the other.
				if (current_target1 < target1.Length)
				{
					// A target within 0.3 units of height is walked to at speedy units per frame,
					// not scaled by deltaTime; any other target is reached by teleporting, with
					// the teleport animation and sound.
					if (Mathf.Abs(transform.position.y - target1[current_target1].y) < 0.3f)
					{
						getDirection(transform.position, target1[current_target1]);
						transform.position = Vector3.MoveTowards(transform.position, target1[current_target1], speedy);
						if (transform.position == target1[current_target1])
						{
							current_target1++;
						}
					}
					else
					{
						transform.position = target1[current_target1];
						teleanim.Play("Smart_Otos_ tele");
						audio.PlayOneShot(teleSound);
						current_target1++;
					}
				}
				else if (current_target1 == target1.Length)
				{
					// On the frame after the last target1 point, the enemy switches to target2 and
					// rewinds this index for the next round.
					loop = false;
					current_target1 = 0;
				}
			}
			else if (current_target2 < target2.Length)
			{
				if (Mathf.Abs(transform.position.y - target2[current_target2].y) < 0.3f)
				{
					getDirection(transform.position, target2[current_target2]);
					transform.position = Vector3.MoveTowards(transform.position, target2[current_target2], speedy);
					if (transform.position == target2[current_target2])
					{
						current_target2++;
					}
				}
				else
				{
					transform.position = target2[current_target2];
					teleanim.Play("Smart_Otos_ tele");
					audio.PlayOneShot(teleSound);
					current_target2++;
				}
			}
			else if (current_target2 == target2.Length)
			{
				loop = true;
				current_target2 = 0;
			}
		}
		// A left mouse release anywhere ends the shared inventory pause for all enemies.
		if (Input.GetMouseButtonUp(0))
		{
			showinventory = false;
		}
	}

	public virtual void OnCollisionEnter2D(Collision2D col)
	{
		// The null check on death_otos_instance stops a second collision, arriving before the
		// deferred Destroy, from spawning another explosion and death object.
		if (col.gameObject.name == "Crate" && death_otos_instance == null)
		{
			UnityEngine.Object.Instantiate(explosion, this.transform.position, Quaternion.identity);
			// The death object appears delta_y above the enemy's position.
			death_otos_instance = (GameObject)UnityEngine.Object.Instantiate(death_otos, new Vector2(this.transform.position.x, this.transform.position.y + delta_y), Quaternion.identity);
			UnityEngine.Object.Destroy(cratedestroyer);
			UnityEngine.Object.Destroy(col.gameObject);
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnMouseDrag()
	{
		// This runs on every frame of a drag, but create_fab acts only when the player's height is
		// within 0.3 units of the enemy's.
		create_fab();
		smart_otos_stop = true;
	}

	public virtual void OnMouseUp()
	{
		showinventory = false;
		Time.timeScale = 1;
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
		if (Mathf.Abs(WhiteWolfMovement.characterposition.y - transform.position.y) < 0.3f)
		{
			anim_playing();
			showinventory = true;
			hold_down = true;
			// At timeScale 0 physics steps stop, so OnMouseUp must run to set it back to 1.
			Time.timeScale = 0;
			// The clone is made once per enemy and reused on later drags. It spawns where the
			// enemy stands, in waypoint patrol and in smart mode alike.
			if (power_ups_clone == null)
			{
				power_ups_clone = (GameObject)UnityEngine.Object.Instantiate(power_ups_prefab, transform.position, Quaternion.identity);
			}
			// This static is shared by all instances, so a later drag on another enemy overwrites
			// it.
			active_enemy_position = gameObject.transform.position;
			BioGum_show = true;
			Debug.Log(gameObject.name);
			power_ups_created = true;
		}
	}

	public virtual void anim_playing()
	{
	}

	public virtual void getDirection(Vector2 otos_pos, Vector2 target_pos)
	{
		// For example, an enemy at x 3 and a target at x 5 give direction.x of -2, so scale x
		// becomes -1 and look_right false; equal x counts as the first case.
		Vector2 direction = otos_pos - target_pos;
		if (direction.x >= 0)
		{
			transform.localScale = new Vector3(1, 1, -1);
			look_right = true;
		}
		else if (direction.x < 0)
		{
			transform.localScale = new Vector3(-1, 1, -1);
			look_right = false;
		}
	}
}
