using UnityEngine;

public class GroundCheck : MonoBehaviour
{
    public GameObject player;
    private int grounds;
    // Start is called before the first frame update
    void Start()
    {
        // Must be a child of the player, because grounding is written to the parent's
        // PlayerMovement.
        player = gameObject.transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.tag == "Ground")
        {
            grounds++;
            player.GetComponent<PlayerMovement>().isGrounded = true;
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        // Grounding is cleared once no Ground collider is touched.
        if (collision.collider.tag == "Ground" && --grounds == 0)
        {
            player.GetComponent<PlayerMovement>().isGrounded = false;
        }
    }
}
