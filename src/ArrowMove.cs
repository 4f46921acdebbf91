/*
 * Steers an arrow toward the current player clone. Each Update turns the body to face the clone
 * and stores a unit direction, and FixedUpdate moves the Rigidbody along that direction at speed
 * units per second.
 */
using UnityEngine;

public class ArrowMove : MonoBehaviour
{
    public float speed = 0.5f;
    public Transform player;

    Rigidbody2D rb;
    Vector2 movement;
    public GameObject clonePlayerPosition;
    // Start is called before the first frame update
    public void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // The clone is read only once here, so the arrow keeps following the clone that existed
        // when it started.
        clonePlayerPosition = SpawnPlayer.spawnPlayerInstance.clonePlayer;
    }

    // Update is called once per frame
    public void Update()
    {
        Vector3 diff = clonePlayerPosition.transform.position - transform.position;
        // Atan2 gives the facing angle in degrees, for example a difference of (0, 1) gives 90.
        float rotation = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
        rb.rotation = rotation;
        diff.Normalize();
        movement = diff;
    }
    public void FixedUpdate()
    {
        moveArrow(movement);
    }

    public void moveArrow(Vector2 direction)
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
        rb.MovePosition((Vector2)transform.position + (direction * speed * Time.deltaTime));
    }
}
