using UnityEngine;
using UnityEngine.UI;

public class LoadHeart2 : MonoBehaviour
{
    private string heart_key = "heart";
    public Text scene3Text;
    public int scene3Score;
    public static LoadHeart2 heart2Instance;

    // Start is called before the first frame update
    void Start()
    {
        // Shows the hearts saved before Scene 3. Without the key, the inspector value is kept.
        if(PlayerPrefs.HasKey(heart_key))
        {
            scene3Score = PlayerPrefs.GetInt(heart_key);
            scene3Text.text = "x " + scene3Score;
        }
        // The first instance to run Start stays as the shared one.
        if(heart2Instance == null)
        {
            heart2Instance = this;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
