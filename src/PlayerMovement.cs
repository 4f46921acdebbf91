/*
 * Drives the player each frame: horizontal input sets the x velocity, extra gravity shapes jumps,
 * Space jumps while isGrounded is set, and Z starts a 0.3 second dash in the walking direction.
 * Animator booleans mirror this state, and other scripts read the dash flags to decide enemy
 * kills.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float moveSpeed;
    public float fallMultiplier = 2.5f;
    public float lowJumpMultipler = 2f;

    [Range(1, 10)]
    [SerializeField] private float jumpVelocity;

    [SerializeField] private Animator anim;
    
    private Rigidbody2D rb;
    public bool isGrounded = false;
    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    

    // Update is called once per frame
    void Update()
    {
        float horizontalMove = Input.GetAxisRaw("Horizontal");

        rb.velocity = new Vector2(horizontalMove * moveSpeed, rb.velocity.y);

        if (rb.velocity.y < 0)
        {
            // Falling adds gravity times (fallMultiplier - 1) per second, so with gravity -9.81
            // and a multiplier of 2.5 the fall pulls at 2.5 times normal gravity, given a gravity
            // scale of 1.
            rb.velocity += Vector2.up * Physics2D.gravity.y * (fallMultiplier - 1) * Time.deltaTime;
        }
        else if (rb.velocity.y > 0 && !Input.GetKey(KeyCode.Space))
        {
            // Releasing Space while rising adds one extra gravity (multiplier 2), which cuts the
            // jump short; holding Space gives the full height.
            rb.velocity += Vector2.up * Physics2D.gravity.y * (lowJumpMultipler - 1) * Time.deltaTime;
        }

        if (Input.GetKeyDown(KeyCode.Space) && isGrounded)
        {
            GetComponent<Rigidbody2D>().velocity = Vector2.up * jumpVelocity;
        }

        // With keyboard input GetAxisRaw gives -1, 0 or 1, so one of these branches runs, and only
        // the idle branch clears the dash flags.
        if (horizontalMove == 0)
        {
            anim.SetBool("Idle", true);
            anim.SetBool("isWalkingLeft", false);
            anim.SetBool("isWalkingRight", false);
            anim.SetBool("isRightDashing", false);
            anim.SetBool("isLeftDashing", false);
        }
        if(horizontalMove == 1)
        {
            anim.SetBool("Idle", false);
            anim.SetBool("isWalkingLeft", false);
            anim.SetBool("isWalkingRight", true);
        }
        if(horizontalMove == -1)
        {
            anim.SetBool("Idle", false);
            anim.SetBool("isWalkingLeft", true);
            anim.SetBool("isWalkingRight", false);
        }


        if (Input.GetKeyDown(KeyCode.Z) && anim.GetBool("isWalkingRight"))
        {
            StartCoroutine(RightDash());
        }
        else if (Input.GetKeyDown(KeyCode.Z) && anim.GetBool("isWalkingLeft"))
        {
            StartCoroutine(LeftDash());
        }

    }
    IEnumerator RightDash()
    {
        anim.SetBool("isRightDashing", true);
        
        // During the dash moveSpeed is 12 higher, for example 3.5 becomes 15.5, and afterwards it
        // is set to 3.5 whatever the inspector value was.
        moveSpeed += 12;
        
        yield return new WaitForSeconds(0.3f);
        
        moveSpeed -= 12;

        anim.SetBool("isRightDashing", false);
        moveSpeed = 3.5f;
        
        
    }
    IEnumerator LeftDash()
    {
        anim.SetBool("isLeftDashing", true);
        
        moveSpeed += 12;
        
        yield return new WaitForSeconds(0.3f);
        
        moveSpeed -= 12;
        anim.SetBool("isLeftDashing", false);
        moveSpeed = 3.5f;
    }
}
