using UnityEngine;
using UnityEngine.SceneManagement; 

public class TransitionSpace : MonoBehaviour
{
    [SerializeField] private int value;
    // Start is called before the first frame update
    void Start()
    {
        // The score is copied here, and again when saveHeart stores it.
        value = HeartText.instance.score;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            saveHeart();
            SceneManager.LoadScene("Scene 2");
        }
    }




    private string heart_key = "heart"; 
    public void saveHeart()
    {
        // LoadHeart and LoadHeart2 read the same "heart" key. Save flushes it before the scene
        // changes.
        value = HeartText.instance.score;
        PlayerPrefs.SetInt(heart_key, value); 
        PlayerPrefs.Save();
        print("Saved");
    }
    
}
