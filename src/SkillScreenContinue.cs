using UnityEngine;
using UnityEngine.SceneManagement;

public class SkillScreenContinue : MonoBehaviour
{
    public GameObject abilityScreen;

    public GameObject clonePlayer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // X closes the ability screen and gives control back to the spawned player.
        if (Input.GetKeyDown(KeyCode.X))
        {
            abilityScreen.SetActive(false);
            clonePlayer.GetComponent<PlayerMovement>().enabled = true;
        }
        // Refreshed from SpawnPlayer so it points at the spawned clone.
        clonePlayer = SpawnPlayer.spawnPlayerInstance.clonePlayer;
    }

}
