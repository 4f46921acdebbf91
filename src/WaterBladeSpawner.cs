/*
 * Fires a water blade when C is pressed. The player clone's walking flags decide whether the right
 * or the left blade is cloned, at SpawnPlayer's matching position, and each clone is destroyed
 * after 0.6 seconds. Each blade field then holds its latest clone. Once that clone is destroyed,
 * Unity's null comparison succeeds and the fill-in template is put back.
 */
using UnityEngine;

public class WaterBladeSpawner : MonoBehaviour
{
    public GameObject waterBladeRight;
    public GameObject cloneWaterPositionRight;
    public GameObject fillInRight;

    public GameObject waterBladeLeft;
    public GameObject cloneWaterPositionLeft;
    public GameObject fillInLeft;

    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(waterBladeRight == null)
        {
            waterBladeRight = fillInRight;
        }

        if (waterBladeLeft == null)
        {
            waterBladeLeft = fillInLeft;
        }

        cloneWaterPositionRight = SpawnPlayer.spawnPlayerInstance.waterBladePosition;
        cloneWaterPositionLeft = SpawnPlayer.spawnPlayerInstance.waterbladePositionLeft;
        
        anim = SpawnPlayer.spawnPlayerInstance.clonePlayer.GetComponent<Animator>();
        // If both walking flags are set, a single press fires both blades.
        if (Input.GetKeyDown(KeyCode.C) && anim.GetBool("isWalkingRight")) 
        {
            waterBladeRight = Instantiate(waterBladeRight, cloneWaterPositionRight.transform.position, Quaternion.identity);
            
            Destroy(waterBladeRight, 0.6f);
            
        }
        if (Input.GetKeyDown(KeyCode.C) && anim.GetBool("isWalkingLeft"))
        {
            waterBladeLeft = Instantiate(waterBladeLeft, cloneWaterPositionLeft.transform.position, Quaternion.identity);

            Destroy(waterBladeLeft, 0.6f);

        }
    }
}
