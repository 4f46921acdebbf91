/*
 * Restores a secret area once its pieces are used: when heart is inactive the pit floor is removed
 * and, two seconds later, replacement ground appears; whenever s2, s3 or s4 is inactive, it comes
 * back after 5, 6 or 7 seconds with a solid collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReSecret : MonoBehaviour
{
    public GameObject pitFall;
    public GameObject restoreGround;
    public GameObject s2, s3, s4;
    public GameObject heart;

    // Update is called once per frame
    void Update()
    {
        // These checks run every frame, so one more coroutine starts for each frame an object
        // stays inactive.
        if (!heart.activeInHierarchy)
        {
            StartCoroutine(fallDown());
        }
        if(!s2.gameObject.activeInHierarchy)
        {
            
            StartCoroutine(spawn2());
        }
        if(!s3.gameObject.activeInHierarchy)
        {
            
            StartCoroutine(spawn3());
        }
        if(!s4.gameObject.activeInHierarchy)
        {
            StartCoroutine(spawn4());
        }
    }
    IEnumerator fallDown()
    {
        yield return new WaitForSeconds(0.3f);
        pitFall.SetActive(false);
        yield return new WaitForSeconds(2);
        restoreGround.SetActive(true);
    }
    IEnumerator spawn2()
    {
        yield return new WaitForSeconds(5f);
        s2.SetActive(true);
        s2.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
    }
    IEnumerator spawn3()
    {
        yield return new WaitForSeconds(6f);
        s3.SetActive(true);
        s3.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
    }
    IEnumerator spawn4()
    {
        yield return new WaitForSeconds(7);
        s4.SetActive(true);
        s4.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
    }
}
