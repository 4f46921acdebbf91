using UnityEngine;

/// <summary>
/// Shows the interaction sign only while the player is inside the trigger.
/// </summary>
public class Interaction : MonoBehaviour
{
    public GameObject interactiveSign;
    // Start is called before the first frame update
    void Start()
    {
        interactiveSign.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player")) 
        {
            interactiveSign.SetActive(true);
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            interactiveSign.SetActive(false);
        }
    }
}
