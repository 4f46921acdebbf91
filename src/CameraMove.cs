/*
 * Each frame reads the current player clone. After all Update calls, it places the camera on the
 * clone's x and y plus offset, keeping the camera's own z.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    public float offset = 0.5f;
    public GameObject clonePlayerPosition;

    void Update()
    {
        clonePlayerPosition = SpawnPlayer.spawnPlayerInstance.clonePlayer;
    }
    void LateUpdate()
    {
        Vector3 pos = transform.position;
        pos.x = clonePlayerPosition.transform.position.x;
        pos.y = clonePlayerPosition.transform.position.y;
        pos.y += offset;
        transform.position = pos;
    }
    
}
