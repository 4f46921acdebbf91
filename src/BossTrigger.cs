/*
 * When the player enters this trigger, a coroutine hides the player clone and shows a danger sign
 * for 3 seconds, then shows the instructions for 5 seconds. It then restores the clone, turns off
 * this trigger object and turns on the timer text, the timer manager and the boss spawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BossTrigger : MonoBehaviour
{
    public GameObject dangerSign;
    public GameObject instructions;
    public GameObject clonePlayer;
    public GameObject timerManager;
    public Text timertext;
    public GameObject bossSpawn;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This is read again every frame, so the coroutine hides the clone that SpawnPlayer holds
        // at the moment of entry.
        clonePlayer = SpawnPlayer.spawnPlayerInstance.clonePlayer;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            print("Entered");
            StartCoroutine(startBossInstruction());
        }
    }

    IEnumerator startBossInstruction()
    {
        dangerSign.SetActive(true);
        clonePlayer.SetActive(false);
        yield return new WaitForSeconds(3);
        dangerSign.SetActive(false);
        instructions.SetActive(true);
        yield return new WaitForSeconds(5);
        clonePlayer.SetActive(true);
        instructions.SetActive(false);
        // Turning off this object stops its coroutines at their next yield. No yield follows this
        // line, so the lines below still run.
        gameObject.SetActive(false);
        timertext.gameObject.SetActive(true);
        timerManager.SetActive(true);
        bossSpawn.SetActive(true);
        
    }
}
