/*
 * Loads the saved music level into the slider at start. SetLevel applies the level to the mixer,
 * saves it and shows it as a percentage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;


public class MusicVolume : MonoBehaviour
{
    public Slider musicSlider;
    public AudioMixer musicMixer;
    public Text musicText;

    public void Start()
    {
        musicSlider.value = PlayerPrefs.GetFloat("MusicVolume", 0.75f);
    }
    public void SetLevel(float sliderValue)
    {

        // Turns the linear slider value into decibels, so 0.5 gives about -6 dB and 1 gives 0 dB.
        musicMixer.SetFloat("MusicVolume", Mathf.Log10(sliderValue) * 20);
        PlayerPrefs.SetFloat("MusicVolume", sliderValue);
        musicText.text = Mathf.FloorToInt(sliderValue * 100).ToString() + "%";
    }
}
