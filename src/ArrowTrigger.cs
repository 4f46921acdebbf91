/*
 * While the player stays inside a trigger tagged POV1, an arrow spawns at once and then every 1.7
 * seconds. Leaving the trigger ends the loop and resets SpawnArrow's template back to the prefab.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrowTrigger : MonoBehaviour
{
    public bool inBox;
    private void Update()
    {
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player") && gameObject.CompareTag("POV1"))
        {
            inBox = true;
            
            // Each entry starts a new coroutine; exit stops it.
            StartCoroutine(respawnTimer());
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player") && gameObject.CompareTag("POV1"))
        {
            inBox = false;
            // This stops every coroutine on this component, not only the newest timer.
            StopAllCoroutines();

            SpawnArrow.spawnArrowInstance.respawnArrow();
        }
    }

    IEnumerator respawnTimer()
    {
        // The loop checks inBox again after each wait, so clearing the flag also ends it.
        while (inBox) {
            SpawnArrow.spawnArrowInstance.spawnArrow();
            yield return new WaitForSeconds(1.7f);
        }
    }
}
