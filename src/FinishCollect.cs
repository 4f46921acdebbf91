/*
 * When the player enters while LoadHeart's newScore is at most value, shows the transition object
 * and hides the sprite. For example, a value of 10 accepts any score up to 10.
 */
using UnityEngine;

public class FinishCollect : MonoBehaviour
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
        if (collision.CompareTag("Player") && !(LoadHeart.Loadinstance.newScore > value))
        {
            transition.SetActive(true);
            print(LoadHeart.Loadinstance.newScore);
            sprite.SetActive(false);
        }

        
    }
}
