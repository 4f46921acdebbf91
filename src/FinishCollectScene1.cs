/*
 * When the player enters and HeartText's score equals value exactly, shows the transition object
 * and hides the sprite. With a value of 5, a score of 4 or 6 does nothing.
 */
using UnityEngine;

public class FinishCollectScene1 : MonoBehaviour
{
    public GameObject transition;
    [SerializeField]
    int value;
    public GameObject sprite;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player") && (HeartText.instance.score == value))
        {
            transition.SetActive(true);
            print(HeartText.instance.score);
            sprite.SetActive(false);
        }
    }
}
