/*
 * Walks the boss back and forth between two marker transforms. While switchTrigger is false it
 * moves right at bossSpeedPositive until its x reaches the positive marker; then it flips the head
 * sprite and sets the flag. While the flag is true it moves left until it reaches the negative
 * marker. The vertical velocity is kept, so gravity still applies.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossAutoWalk : MonoBehaviour
{
    public float bossSpeedPositive = 10f;
    public float bossSpeedNegative = -10f;
    float bossSpeedNeutral = 0f;
    public Transform currentPositionX;
    public GameObject bossHead;

    public Transform switchDestinationPositive;
    public Transform switchDestinationNegative;

    public bool switchTrigger;
    // Start is called before the first frame update

    Rigidbody2D rb;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        switchTrigger = false;
    }

    // Update is called once per frame
    void Update()
    {
        // When the first block flips the flag, the second block runs in the same frame. The zero
        // velocity set at the turn is then replaced straight away by the leftward speed.
        if (!switchTrigger)
        {
            rb.velocity = new Vector2(bossSpeedPositive, rb.velocity.y);

            if (currentPositionX.position.x >= switchDestinationPositive.position.x)
            {
                rb.velocity = new Vector2(bossSpeedNeutral, rb.velocity.y);
                bossHead.GetComponent<SpriteRenderer>().flipX = true;
                switchTrigger = true;
            }
        }

        if (switchTrigger)
        {
            rb.velocity = new Vector2(bossSpeedNegative, rb.velocity.y);

            if (currentPositionX.position.x <= switchDestinationNegative.position.x)
            {
                rb.velocity = new Vector2(bossSpeedNeutral, rb.velocity.y);
                bossHead.GetComponent<SpriteRenderer>().flipX = false;

                switchTrigger = false;
            }
        }
    }
}
