/*
 * Moves the enemy forward each frame and casts a ray down from groundDetector. When the ray hits
 * no collider within distance, the y rotation toggles between -180 and 0. Translate works in local
 * space, so the turn reverses the direction of travel.
 */
using UnityEngine;

public class EnemyPatrol : MonoBehaviour 
{
    public float speed;
    public float distance;
    bool moving = true;
    public Transform groundDetector;

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector2.right * speed * Time.deltaTime);
        RaycastHit2D groundInfo = Physics2D.Raycast(groundDetector.position, Vector2.down, distance);
        if(groundInfo.collider == false)
        {
            if (moving == true)
            {
                transform.eulerAngles = new Vector3(0, -180, 0);
                moving = false;
            }
            else
            {
                transform.eulerAngles = new Vector3(0, 0, 0);
                moving = true;
            }
        }
    }
}
