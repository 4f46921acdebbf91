/*
 * Registers the first instance as the static spawner. spawnArrow clones arrowClone at the spawn
 * area, keeps the clone in the same field and destroys it after 2.5 seconds.
 */
using UnityEngine;

public class SpawnArrow : MonoBehaviour
{
    public GameObject arrowClone;
    public Transform arrowSpawnArea;
    public GameObject arrowPrefab;
    public static SpawnArrow spawnArrowInstance;
    // Start is called before the first frame update

    private void Start()
    {
        if (spawnArrowInstance == null)
        {
            spawnArrowInstance = this;
        }
    }
    public void spawnArrow()
    {
        arrowClone = Instantiate(arrowClone, arrowSpawnArea.position, Quaternion.identity);
        Destroy(arrowClone, 2.5f);
    }

    public void respawnArrow()
    {
        // Clearing the field first makes the null check below always pass, so arrowClone always
        // becomes arrowPrefab again.
        arrowClone = null;
        if (arrowClone == null)
        {
            arrowClone = arrowPrefab;
        }
    }
    
}
