/*
 * Resets a level section when the player touches this object or presses R: the player returns to
 * spawnPoint, every listed heart and monkey is reactivated, each monkey's EnemyContact is
 * re-enabled and HeartText's score is zeroed. On contact, Death delays the return so the death
 * animation plays and movement stays frozen for a second first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Kill : MonoBehaviour
{
    public static Kill killInstance;
    [SerializeField] public Transform spawnPoint;

    public Transform player;

    public Animator anim;

    public GameObject stopMove;

    public List<GameObject> hearts;
    public List<GameObject> monkeys;

    public Text text;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            player.transform.position = spawnPoint.position;
            for (int i = 0; i < hearts.Count; i++)
            {
                hearts[i].SetActive(true);
            }
            HeartText.instance.score = 0;
            // The label has to be rewritten here to match the zeroed score; with a score of 0 it
            // reads "x 0".
            text.text = "x " + HeartText.instance.score;
            for (int i = 0; i < monkeys.Count; i++)
            {
                monkeys[i].SetActive(true);
                monkeys[i].gameObject.GetComponent<EnemyContact>().enabled = true;
            }
        }

        
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.CompareTag("Player"))
        {
            StartCoroutine(Death());
            for (int i = 0; i < hearts.Count; i++)
            {
                hearts[i].SetActive(true);
            }
            HeartText.instance.score = 0;
            text.text = "x " + HeartText.instance.score;
            for (int i = 0; i < monkeys.Count; i++)
            {
                monkeys[i].SetActive(true);
                monkeys[i].gameObject.GetComponent<EnemyContact>().enabled = true;
            }

        }
    }

    IEnumerator Death()
    {
        
        anim.SetBool("Idle", false);
        anim.SetBool("isDead", true);
        // PlayerMovement on stopMove stays disabled through the one-second wait, so input cannot
        // move the player before it is placed back at spawnPoint.
        stopMove.GetComponent<PlayerMovement>().enabled = false;
        yield return new WaitForSeconds(1);
        player.transform.position = spawnPoint.position;
        anim.SetBool("isDead", false);
        stopMove.GetComponent<PlayerMovement>().enabled = true;
        
    }
    
}
