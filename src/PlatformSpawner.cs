/*
 * When an object tagged Strawberry enters, clones platform at spawnpoint and keeps the clone in
 * platform. When it leaves, that clone is destroyed after one second.
 */
using UnityEngine;

public class PlatformSpawner : MonoBehaviour
{
    public Transform spawnpoint;
    public GameObject platform;
    public GameObject platformFill;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // A destroyed object compares equal to null in Unity, so after each destroy the fill-in
        // becomes the template for the next spawn.
        if(platform == null)
        {
            platform = platformFill;
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Strawberry"))
        {
            platform = Instantiate(platform, spawnpoint.transform.position, Quaternion.identity);
        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Strawberry"))
        {
            Destroy(platform,1f);
        }
    }
}
