/*
 * When the player collides while the animator shows walking or idle, a death coroutine runs. It
 * hides stopMove, waits 1.5 seconds, brings it back, moves the player to spawnPoint and re-enables
 * movement. It also reactivates every listed heart and monkey and resets HeartText's score and
 * label to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyContact : MonoBehaviour
{
    public Transform player;
    public Transform spawnPoint;
    public Animator anim;
    public GameObject stopMove;
    public List<GameObject> hearts;
    public Text text;
    public List<GameObject> monkeys;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // If none of these three animator flags is set, the contact does nothing.
        if (collision.gameObject.CompareTag("Player") && (anim.GetBool("isWalkingRight") || anim.GetBool("isWalkingLeft") || anim.GetBool("Idle")))
        {
            StartCoroutine(Death());
            print("Player has died");
        }
    }

    IEnumerator Death()
    {
        anim.SetBool("Idle", false);
        stopMove.GetComponent<PlayerMovement>().enabled = false;
        stopMove.GetComponent<PlayerMovement>().moveSpeed = 3.5f;
        stopMove.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        stopMove.SetActive(true);
        player.transform.position = spawnPoint.position;
        stopMove.GetComponent<PlayerMovement>().enabled = true;
        for (int x = 0; x < hearts.Count; x++)
        {
            hearts[x].SetActive(true);
        }
        // The score goes back to zero together with all the hearts, so the hearts can be collected
        // again from the start.
        HeartText.instance.score = 0;
        text.text = "x " + HeartText.instance.score;
        for(int x=0; x < monkeys.Count; x++)
        {
            monkeys[x].SetActive(true);
        }
    }

}
