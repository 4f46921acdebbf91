/*
 * Adds heartValue to LoadHeart's score through Change when the player enters.
 */
using UnityEngine;

public class HeartValue2 : MonoBehaviour
{
    public int heartValue = 1;

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            LoadHeart.Loadinstance.Change(heartValue);
        }
    }
}
