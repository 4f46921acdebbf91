using UnityEngine;
using UnityEngine.SceneManagement;

public class Kill2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Reloading "Scene 2" by name resets every object in it. Touching this trigger does the
        // same.
        if (Input.GetKeyDown(KeyCode.R))
        {SceneManager.LoadScene("Scene 2");}
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            SceneManager.LoadScene("Scene 2");
        }
        
    }
}
