/*
 * Patrols an enemy along two waypoint routes, walking target1 while loop is false and target2
 * while it is true, swapping routes after each one finishes, and pausing while
 * EnemyPatrol.smart_otos_stop is true. Touching an object named Crate spawns an explosion and a
 * death prefab, then destroys the crate, cratedestroyer and the enemy. Dragging the enemy freezes
 * game time, spawns a power-up object and raises static flags shared by all instances; releasing
 * the mouse restores time.
 */
using UnityEngine;

public class smart_otos : MonoBehaviour
{
	public float speed = 1;
	int currentWaypoint = 0;
	public bool loop = true;
    public GameObject Crate;
    public GameObject death_otos;
    public GameObject death_otos_instance;
	public Animator anim;
	public Transform explosion;
	public float time;
	public float delta_y;
    public GameObject cratedestroyer;
	public static bool showinventory = false;
	public Texture power_ups;
	public Vector2 enemy_position;
	public Vector2 enemy_position_screen;
	public GameObject power_ups_prefab;
	public GameObject power_ups_clone;
	public static Vector2 active_enemy_position;
	public static bool BioGum_show = false;
	public static bool hold_down = false;
	public float move_direction_magnitude;
    public static bool power_ups_created = false;
    public Vector2[] target1;
    public Vector2[] target2;
    private Vector2[] target;
    public int current_target1 = 0;
    public int current_target2 = 0;
    public Vector2 moveDirection;
    public bool look_right = false;
	
    void Start()
    {
        anim = GetComponent<Animator> ();
    }
    void Awake ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{

        // While the static stop flag is set, the enemy stays where it is and keeps its route
        // progress.
        if (EnemyPatrol.smart_otos_stop == false)
        {
            if (!loop)
            {
                if (current_target1 < target1.Length)
                {
                    // Waypoints within 0.3 units vertically are walked to at 0.06 units per frame;
                    // any larger height change is a teleport, such as snapping from y 2 to y 0.5
                    // in one frame.
                    if (Mathf.Abs(transform.position.y - target1[current_target1].y) < .3f)
                    {
                        getDirection(transform.position, target1[current_target1]);
                        transform.position = Vector2.MoveTowards(transform.position, target1[current_target1], 0.06f);
                        // MoveTowards returns the exact target once it is within one step, so this
                        // test moves on to the next waypoint on arrival.
                        if (transform.position == (Vector3)target1[current_target1])
                            current_target1++;
                    }
                    else
                    {
                        transform.position = target1[current_target1];
                        current_target1++;
                    }
                }
                else if (current_target1 == target1.Length)
                {
                    loop = true;
                    current_target1 = 0;
                }
            }
            else if (loop)
            {
                if (current_target2 < target2.Length)
                {
                    if (Mathf.Abs(transform.position.y - target2[current_target2].y) < .3f)
                    {
                        getDirection(transform.position, target2[current_target2]);
                        transform.position = Vector2.MoveTowards(transform.position, target2[current_target2], .06f);
                        if (transform.position == (Vector3)target2[current_target2])
                            current_target2++;
                    }
                    else
                    {
                        transform.position = target2[current_target2];
                        current_target2++;
                    }
                }
                else if (current_target2 == target2.Length)
                {
                    loop = false;
                    current_target2 = 0;
                }
            }
        }
	}
	void OnCollisionEnter2D(Collision2D col)
	{
		Debug.Log (col.gameObject.name);
		//create otos prefab after collision, delete parent game object and destroy crate
		if (col.gameObject.name == "Crate" && death_otos_instance == null) {
			Instantiate (explosion, transform.position, Quaternion.identity);
			death_otos_instance = (GameObject)Instantiate (death_otos, new Vector2 (transform.position.x, transform.position.y + delta_y), Quaternion.identity);
            Destroy(cratedestroyer);
			Destroy (col.gameObject);
			Destroy (gameObject);
		}
	}
    void OnMouseDrag()
    {
        create_fab();
    }
    void OnMouseUp()
    {
        // Releasing the mouse only clears showinventory and restores time; hold_down, BioGum_show
        // and power_ups_created stay true.
        showinventory = false;
        Time.timeScale = 1.0f;
    }
	void OnMouseExit()
	{
	}
    void OnMouseEnter()
    {
    }
    //creates power_ups prefab and sets the static state flags
    public void create_fab()
    {
		showinventory = true;
		hold_down = true;
		Time.timeScale = 0.0f;
		// create_fab runs on every drag frame, so this check keeps a single power-up clone alive
		// at a time.
		if(power_ups_clone == null)
			power_ups_clone = (GameObject)Instantiate (power_ups_prefab, transform.position, Quaternion.identity);
		active_enemy_position = gameObject.transform.position;
		BioGum_show = true;
		Debug.Log (gameObject.name);
        power_ups_created = true;
    }
    public void getDirection(Vector2 otos_pos, Vector2 target_pos)
    {
        Vector2 direction = otos_pos - target_pos;
        // direction points from the target to the enemy: at x 3 heading for x 5, direction.x is
        // -2, so the sprite is mirrored and look_right becomes false.
        if(direction.x >= 0)
        {
            transform.localScale = new Vector3(1, 1,1);
            look_right = true;
        }else if (direction.x < 0)
	{
		transform.localScale = new Vector3(-1, 1,1);
            look_right = false;
	}
    }
}
