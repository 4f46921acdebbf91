/*
 * After all Update calls, copies the x and y of a fixed player transform, raises y by offset and
 * keeps the camera's own z.
 */
using UnityEngine;

public class CameraMoveScene1 : MonoBehaviour
{
	public float offset = 0.5f;
	public Transform playerPosition;

	void Start()
    {
		
    }

    void LateUpdate()
    {
		Vector3 pos = transform.position;
		pos.x = playerPosition.transform.position.x;
		pos.y = playerPosition.transform.position.y;
		pos.y += offset;
		transform.position = pos;
	}

}
