using UnityEngine;

public class NextSceneTrigger : MonoBehaviour
{
    public GameObject colliderSwitch;
    public GameObject bossCollider;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Fires on exit, so the player must pass fully through. It enables the boss colliders and
    /// moves SpawnPlayer's spawn point.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            colliderSwitch.SetActive(true);
            bossCollider.SetActive(true);
            // Deactivating itself makes this run only once per scene load.
            gameObject.SetActive(false);
            SpawnPlayer.spawnPlayerInstance.spawnPoint = newSpawnPoint;
        }
    }
    
    public Transform newSpawnPoint;
}
