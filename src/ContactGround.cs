/*
 * On contact with a collider tagged Ground, raises a platform and sets the player clone's
 * PlayerMovement speed to 3.5. Two seconds later it turns on the ground and top fire objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ContactGround : MonoBehaviour
{
    public GameObject fireGround;
    public GameObject fireTop;
    public GameObject platformRise;
    public GameObject clonePlayer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        clonePlayer = SpawnPlayer.spawnPlayerInstance.clonePlayer;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.CompareTag("Ground"))
        {
            // The disable and re-enable happen within this one call, because StartCoroutine
            // returns at the coroutine's first yield.
            clonePlayer.GetComponent<PlayerMovement>().enabled = false;
            platformRise.SetActive(true);
            StartCoroutine(timer());
            clonePlayer.GetComponent<PlayerMovement>().enabled = true;
            clonePlayer.GetComponent<PlayerMovement>().moveSpeed = 3.5f;
        }
    }

    IEnumerator timer()
    {
        yield return new WaitForSeconds(2f);
        fireGround.SetActive(true);
        fireTop.SetActive(true);
    }
}
