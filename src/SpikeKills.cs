/*
 * When the player enters this trigger, fakeGround is hidden and the scene named "Scene 2" is
 * loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpikeKills : MonoBehaviour
{
    public GameObject fakeGround;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            fakeGround.SetActive(false);
           
            StartCoroutine(countDown());
            
            
            // The load runs in the same call as StartCoroutine, and countDown only waits a second
            // and changes nothing, so it does not delay the scene change.
            SceneManager.LoadScene("Scene 2");
            
        }
    }
    IEnumerator countDown()
    {
        yield return new WaitForSeconds(1);
        
    }
}
