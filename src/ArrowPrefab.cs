using UnityEngine;

/// <summary>
/// Hides the arrow object once its archer is inactive.
/// </summary>
public class ArrowPrefab : MonoBehaviour
{
    public GameObject archer;
    public GameObject arrowPrefab1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!archer.activeInHierarchy)
        {
            arrowPrefab1.SetActive(false);
        }
    }
}
