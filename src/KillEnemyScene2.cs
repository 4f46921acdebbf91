/*
 * Lets a dashing player kill Archer-tagged enemies on trigger contact: EnemyController is disabled
 * and the enemy is deactivated, while isDash records whether the latest trigger entry was such a
 * kill.
 */
using UnityEngine;

public class KillEnemyScene2 : MonoBehaviour
{
    public bool isDash;
    public Animator anim;
    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Archer") && (anim.GetBool("isRightDashing") || anim.GetBool("isLeftDashing")))
        {
            isDash = true;
            collision.gameObject.GetComponent<EnemyController>().enabled = false;
            collision.gameObject.SetActive(false);
            print(collision.gameObject.name + " died");
        }
        else
        {
            isDash = false;
        }
    }
}
