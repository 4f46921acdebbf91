using UnityEngine;

public class GroundCheck : MonoBehaviour
{
    public GameObject player;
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
            player.GetComponent<PlayerMovement>().isGrounded = true;
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.collider.tag == "Ground")
        {
            // Leaving any one Ground collider clears grounding, even if another is still being
            // touched.
            player.GetComponent<PlayerMovement>().isGrounded = false;
        }
    }
}
