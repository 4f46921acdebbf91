/*
 * Reloads Scene 2 when the player clone enters this trigger, unless its animator shows a right or
 * left dash. The animator is read from SpawnPlayer every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyController : MonoBehaviour
{
    public Animator anim;
    private void Update()
    {
        anim = SpawnPlayer.spawnPlayerInstance.clonePlayer.gameObject.GetComponent<Animator>();
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player") && !(anim.GetBool("isRightDashing") || anim.GetBool("isLeftDashing")))
        {
            SceneManager.LoadScene("Scene 2");
            print("Player Died");
        }
    }
}
