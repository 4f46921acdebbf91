/*
 * Keeps one music object across scene loads. The first instance renames itself Audio and marks
 * itself DontDestroyOnLoad, and later copies with any other name destroy themselves. The surviving
 * object destroys itself once the active scene is named Play.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ContinuationMusic : MonoBehaviour
{
    public GameObject audioPlayer;
    void Awake()
    {
        audioPlayer = GameObject.Find("Audio");
        if (audioPlayer == null)
        {
            audioPlayer = this.gameObject;
            audioPlayer.name = "Audio";
            DontDestroyOnLoad(audioPlayer);
        }
        else
        {
            if(this.gameObject.name != "Audio")
            {
                Destroy(this.gameObject);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(SceneManager.GetActiveScene().name == "Play")
        {
            Destroy(this.gameObject);
        }
    }
}
