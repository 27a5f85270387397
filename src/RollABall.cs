using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class RollABall : MonoBehaviour
{
    public Vector3 tilt = Vector3.zero;
    public float speed;
    // The two variables below are related to rotating the ball about its x and z axis
    float circ;
    Vector3 previousPosition;

    /// <summary>
    /// Finds the ball's circumference once, so rolling distance can be turned into degrees of spin.
    /// </summary>
    void Start()
    {
        // Automatically sets up the variables needed for ball rotation about the x and z axis
        circ = 2f*Mathf.PI * GetComponent<Collider>().bounds.extents.x; 
        previousPosition = transform.position; 
    }

    void Update()
    {
        // Mobile tilt controls
        tilt.x = -Input.acceleration.y;
        tilt.z = Input.acceleration.x;
        // Device tilt is mapped onto the ground plane. The force is scaled by Time.deltaTime, so
        // the push stays even across frame rates.
        GetComponent<Rigidbody>().AddForce(tilt * speed * Time.deltaTime);
    }

    // This section makes the ball rotate about its x and z axis
    void LateUpdate()
    {
        Vector3 deltaPosition = transform.position - previousPosition; // Sets up a variable for the delta position
        deltaPosition = new Vector3(deltaPosition.z, 0f, -deltaPosition.x); // Determines the distance traveled by the ball in each axis
        transform.Rotate(deltaPosition / circ * 360f, Space.World); // The ball's rotation is directly proportional to the distance traveled by the ball on each axis
        previousPosition = transform.position; // This variable is set to the ball's current position, allowing this whole process to be completed each time the position of the ball changes
    }
}
