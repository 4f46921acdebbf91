/*
 * Holds the heart score; the first instance to start becomes the static instance. ChangeScore adds
 * an amount and rewrites the label, so a score of 2 plus 1 shows "x 3".
 */
using UnityEngine;
using UnityEngine.UI;

public class HeartText : MonoBehaviour
{
    public static HeartText instance;
    public Text heartScore;
    public int score;
    // Start is called before the first frame update
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void ChangeScore(int heartValue)
    {
        score += heartValue;
        heartScore.text = "x " + score;
        print(heartScore.text);
    }


}
