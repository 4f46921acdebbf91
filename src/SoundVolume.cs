/*
 * Loads the saved sound level into the slider at start, 1 if none is saved. SetSoundLevel sends it
 * to the mixer in decibels, saves it and shows it as a floored percentage, so 0.756 shows 75%.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SoundVolume : MonoBehaviour
{
    public AudioMixer soundMixer;
    public Slider soundSlider;
    public Text soundText;
    private void Start()
    {
        soundSlider.value = PlayerPrefs.GetFloat("SoundVolume", 1f);
    }

    public void SetSoundLevel(float soundSlider)
    {

        soundMixer.SetFloat("SoundVolume", Mathf.Log10(soundSlider) * 20);
        PlayerPrefs.SetFloat("SoundVolume", soundSlider);
        soundText.text = Mathf.FloorToInt(soundSlider * 100).ToString() + "%";
    }
}
