/*
 * Turns off any object tagged Heart that enters this trigger. The static collectInstance is not
 * set in this class.
 */
using UnityEngine;

public class Collect : MonoBehaviour
{
    public static Collect collectInstance;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Heart"))
        {
            other.gameObject.SetActive(false);
        }
    }

}
