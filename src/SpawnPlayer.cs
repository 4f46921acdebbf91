/*
 * Creates the player from the clonePlayer prefab at spawnPoint in Start and overwrites the field
 * with the live clone, which other scripts reach through spawnPlayerInstance.
 */
using UnityEngine;

public class SpawnPlayer : MonoBehaviour
{
    public Transform spawnPoint;
    public GameObject clonePlayer;
    public static SpawnPlayer spawnPlayerInstance;

    public GameObject waterBladePosition = null;
    public GameObject waterbladePositionLeft = null;
    void Start()
    {
        clonePlayer = Instantiate(clonePlayer, spawnPoint.position, Quaternion.identity);
        if(spawnPlayerInstance == null)
        {
            spawnPlayerInstance = this;
        }
    }

    void Update()
    {
        // Looked up each frame; each field is null while no object carries that tag.
        waterBladePosition = GameObject.FindGameObjectWithTag("WaterBladeRight");
        waterbladePositionLeft = GameObject.FindGameObjectWithTag("WaterBladeLeft");
    }
}
