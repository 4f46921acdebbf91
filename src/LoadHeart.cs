/*
 * Holds a scene's heart count, starting from the value saved under "heart" in PlayerPrefs and
 * shown as "x N". Change adds a signed amount, so a score of 4 followed by Change(-1) shows "x 3".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadHeart : MonoBehaviour
{
    public static LoadHeart Loadinstance;
    // Start is called before the first frame update
    private string heart_key = "heart";
    public Text newText;
    public int newScore;

    public void Start()
    {
        if(Loadinstance == null)
        {
            Loadinstance = this;
        }
        if(PlayerPrefs.HasKey(heart_key))
        {
            newScore = PlayerPrefs.GetInt(heart_key);
            newText.text = "x " + newScore;
        }
    }
    public void Change(int heartValue)
    {
        newScore = newScore + heartValue;
        newText.text = "x " + newScore;
    }
}
