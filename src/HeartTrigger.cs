/*
 * Chooses a dialogue from LoadHeart2's scene score. A score of 5 or more enables CreateDialogue
 * and anything lower enables CreateDialogue2. Either branch turns this component off, so the
 * choice is made once.
 */
using UnityEngine;

public class HeartTrigger : MonoBehaviour
{
    private int requiredHearts=5;
    public int heartScore;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        heartScore = LoadHeart2.heart2Instance.scene3Score;

        heartTrigger();
    }

    public void heartTrigger()
    {
        if(heartScore >= requiredHearts)
        {
            gameObject.GetComponent<CreateDialogue>().enabled = true;
            gameObject.GetComponent<HeartTrigger>().enabled = false;
        }

        else if (heartScore <= requiredHearts)
        {
            gameObject.GetComponent<CreateDialogue2>().enabled = true;
            gameObject.GetComponent<HeartTrigger>().enabled = false;
        }
    }
}
