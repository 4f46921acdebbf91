/*
 * Moves a menu cursor through totalChoices slots with the arrow or W/S keys and acts on Return for
 * two of them. Each step shifts this object's own transform by yOffset, so it must start on the
 * first slot.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Indication : MonoBehaviour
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
            // index stays within 0 to totalChoices - 1; presses past either end are ignored and
            // the cursor does not move.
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
        // Slot 2 loads build index 1 and slot 3 quits; Return on any other slot does nothing.
        if(Input.GetKeyDown(KeyCode.Return) && index == 2)
        {
            print("Settings Loaded");
            SceneManager.LoadScene(1);
        }
        else if(Input.GetKeyDown(KeyCode.Return) && index == 3)
        {
            print("Successfully Quit");
            Application.Quit();
        }
    }
}
