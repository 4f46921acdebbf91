using UnityEngine;
using UnityEngine.SceneManagement;

public class TransitionScene2 : MonoBehaviour
{
    [SerializeField] private int value;
    // Start is called before the first frame update
    void Start()
    {
        // Copied from LoadHeart, so LoadHeart's Start must run first; saveHeart copies it again.
        value = LoadHeart.Loadinstance.newScore;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            saveHeart();
            SceneManager.LoadScene("Scene 3");
        }
    }




    private string heart_key = "heart"; 
    public void saveHeart()
    {
        // Overwrites the "heart" key that LoadHeart2 reads in Scene 3.
        value = LoadHeart.Loadinstance.newScore;
        PlayerPrefs.SetInt(heart_key, value); 
        PlayerPrefs.Save();
        print("Saved");
    }
    
}
