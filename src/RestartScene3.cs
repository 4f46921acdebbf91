/*
 * Resets the boss encounter when the player runs out of health. Update copies health from a
 * HealthBar on this same object and the current player clone from SpawnPlayer. noLives acts only
 * when that copied hp is 0, and revive moves the clone to spawnPoint, re-arms bossTrigger and
 * hides the fires, boss, timer and rising platform.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class RestartScene3 : MonoBehaviour
{
    public static RestartScene3 restartscene3Instance;
    public GameObject spawnPoint;
    public int hp;
    public GameObject bossTrigger;
    public GameObject clonePlayer;
    public GameObject fireTop, fireGround;
    public GameObject boss, timer, bossSpawnPoint;
    public GameObject platformRise;
    public int reset;
    // Start is called before the first frame update
    void Start()
    {
        if(restartscene3Instance == null)
        {
            restartscene3Instance = this;
        }
    }

    // Update is called once per frame
    void Update()
    {
        hp = GetComponent<HealthBar>().health;
        clonePlayer = SpawnPlayer.spawnPlayerInstance.clonePlayer;
        
    }
    public void noLives()
    {
        if(hp == 0)
        {
            print("Dead");
            revive();
        }
    }
    public void revive()
    {
        clonePlayer.transform.position = spawnPoint.transform.position;
        bossTrigger.SetActive(true);
        fireTop.SetActive(false);
        fireGround.SetActive(false);
        boss.SetActive(false);
        // The boss is moved back to bossSpawnPoint so a later attempt starts from its initial
        // position.
        boss.transform.position = bossSpawnPoint.transform.position;
        timer.SetActive(false);
        platformRise.SetActive(false);
    }

    public void resetHP()
    {
        
    }
}
