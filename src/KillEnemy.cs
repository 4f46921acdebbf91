/*
 * Kills a Monkey-tagged enemy that enters this trigger while either dash flag is set on the
 * animator, by deactivating it.
 */
using UnityEngine;

public class KillEnemy : MonoBehaviour
{
    public bool isDash = false;
    public Animator anim;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Monkey") && (anim.GetBool("isRightDashing") || anim.GetBool("isLeftDashing")))
        {
            isDash = true;
            // EnemyContact is disabled so Kill can re-enable it on reset.
            collision.GetComponent<EnemyContact>().enabled = false;
            collision.gameObject.SetActive(false);
            print("Killed " + collision.gameObject.name);
        }
        else
        {
            // isDash holds only the outcome of the latest trigger entry; any entry that is not a
            // kill sets it back to false.
            isDash = false;
        }
    }
}
