/*
 * Lets the player open the fairy dialogue. Entering this trigger sets isPressed. An X press while
 * inside, with the clone's Idle animator flag true, turns off the clone's PlayerMovement and shows
 * the text manager, the border and both portraits. Leaving the trigger clears the flag and hides
 * the text manager.
 */
using UnityEngine;
using UI = UnityEngine.UI;

public class DialogueTrigger : MonoBehaviour
{
    
    public Animator playerCloneMovement;
    public GameObject playerCloneMovement2;
    public bool isPressed;
    public GameObject playerIcon;
    public GameObject fairyIcon;
    public UI.Image borderText;
    public GameObject textManager;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Both are fetched again every frame, so the check follows the clone that SpawnPlayer
        // holds right now.
        playerCloneMovement = SpawnPlayer.spawnPlayerInstance.clonePlayer.GetComponent<Animator>();
        playerCloneMovement2 = SpawnPlayer.spawnPlayerInstance.clonePlayer;

        // A press while the Idle flag is false is ignored, so the dialogue opens only from that
        // state.
        if (Input.GetKeyDown(KeyCode.X) && isPressed && playerCloneMovement.GetBool("Idle"))
        {
            playerCloneMovement2.gameObject.GetComponent<PlayerMovement>().enabled = false;
            textManager.SetActive(true);
            print("Player has stop moving");
            borderText.gameObject.SetActive(true);
            playerIcon.gameObject.SetActive(true);
            fairyIcon.gameObject.SetActive(true);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            isPressed = true;
            print("isPressed has been turned ON");
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            isPressed = false;
            print("isPressed has been turned OFF");
            // Only the text manager is hidden on exit; the border and portraits stay as they are.
            textManager.SetActive(false);
        }

    }


}
