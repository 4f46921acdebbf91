/*
 * Loads the scene named "Settings" whenever SceneChange is invoked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Transition : MonoBehaviour
{
    public void SceneChange()
    {
        SceneManager.LoadScene("Settings");
    }
}
