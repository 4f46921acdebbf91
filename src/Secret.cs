/*
 * Makes this object disappear the first time the player enters its trigger.
 */
using UnityEngine;

public class Secret : MonoBehaviour
{
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            gameObject.SetActive(false);
        }
    }
}
