/*
 * Drives a settings-menu cursor: the arrow or W/S keys step index through totalChoices slots and
 * move this object by yOffset each step, and Return loads the scene tied to the selected slot.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class IndicationSetting : MonoBehaviour

{
    // Start is called before the first frame update
    [SerializeField] private int totalChoices;
    [SerializeField] private float yOffset;

    private int index = 0;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
        {
            // Keeps index within 0 to totalChoices - 1, so the cursor cannot leave the list.
            if(index < totalChoices - 1)
            {
                index++;
                Vector2 newPosition = transform.position;
                newPosition.y -= yOffset;
                transform.position = newPosition;
            }
            
        }
        if(Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
        {
            if(index > 0)
            {
                index--;
                Vector2 newPosition = transform.position;
                newPosition.y += yOffset;
                transform.position = newPosition;
            }
        }
        // Return maps slot 0 to build index 2, slot 1 to build index 3 and slot 2 to build index
        // 0; any other slot does nothing.
        if(Input.GetKeyDown(KeyCode.Return) && index == 2 )
        {
            print("Main Menu Loaded");
            SceneManager.LoadScene(0);
        }
        else if(Input.GetKeyDown(KeyCode.Return) && index == 0)
        {
            print("Load Music Functions");
            SceneManager.LoadScene(2);
        }
        else if(Input.GetKeyDown(KeyCode.Return) && index == 1)
        {
            print("Load Resolution Options");
            SceneManager.LoadScene(3);
        }
        
    }
}
