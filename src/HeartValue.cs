/*
 * Adds heartValue to HeartText's score when the player enters; any other collider only prints a
 * message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HeartValue : MonoBehaviour
{
    public int heartValue = 1;

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            HeartText.instance.ChangeScore(heartValue);
        }
        else
        {
            print("DNE");
        }
    }
}
