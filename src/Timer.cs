using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts timerValue down each frame and shows it to two decimals, clamped at zero.
/// </summary>
public class Timer : MonoBehaviour
{
    public Text timeText;
    public float timerValue;





    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timerValue -= Time.deltaTime;
        // Only the shown time is rounded to hundredths, for example 59.987 shows as 59.99.
        float shown = Mathf.Round(timerValue * 100.0f) / 100.0f;
        timeText.text = "Time: " + shown;

        if (timerValue <= 0f)
            {
            timerValue = 0f;
            timeText.text = "Time: " + timerValue;
            print("Game Over");
        }
    }         
}
