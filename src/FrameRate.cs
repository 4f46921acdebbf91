/*
 * Pins the frame rate to fps and turns off vSync first, because Unity ignores targetFrameRate
 * while vSync is on.
 */
using UnityEngine;

public class FrameRate : MonoBehaviour
{
    public int fps = 60;

    void Awake()
    {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = fps;
    }

    void Update()
    {
        if(Application.targetFrameRate != fps)
            Application.targetFrameRate = fps;
    }
}
