/*
 * Checks the menu scenes: cursor movement and choices on the main and settings menus, music that
 * carries over between menus, the frame-rate script, and the volume sliders with their saved
 * levels. Menus registers five scenes in build order, so index 0 is Menu, and builds only the two
 * cursor scenes and the sliders scene; Resolution and Play load empty. Tests press keys one frame
 * at a time and read the cursor's y, the active scene, console output, mixer parameters, slider
 * values and PlayerPrefs. Volume wires each slider's onValueChanged to its volume script as the
 * scene would, so a change of value reaches the script.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Program;

public class MenuTests : Run
{
    // The build: main menu, settings, music, resolution, then the first level.
    static void Menus()
    {
        Start(("Menu", () => Cursor<Indication>(4)), ("Settings", () => Cursor<IndicationSetting>(3)),
            ("Music", Volume), ("Resolution", () => { }), ("Play", () => { }));
    }

    static void Cursor<T>(int choices) where T : MonoBehaviour, new()
    {
        var cursor = Make("Cursor", 0, 0).AddComponent<T>();
        // Set writes totalChoices and yOffset by name; with a yOffset of 1.5 the asserts expect
        // choice n at y -1.5 × n, counting from 0.
        Set(cursor, "totalChoices", choices);
        Set(cursor, "yOffset", 1.5f);
        Make("Music", 0, 0).AddComponent<ContinuationMusic>();
    }

    static float CursorY
    {
        get { return Find("Cursor").transform.position.y; }
    }

    [Fact]
    public void TheCursorStopsAtTheFirstAndLastChoice()
    {
        Menus();
        Press(KeyCode.W);
        // W on the first choice must leave the cursor where it starts, at y 0.
        Assert.Equal(0f, CursorY);
        for (int i = 0; i < 5; i++)
        {
            Press(i % 2 == 0 ? KeyCode.S : KeyCode.DownArrow);
        }
        // Five downs on a four-choice menu stop on the last choice: three steps of 1.5 give -4.5;
        // alternating S and the down arrow checks both keys.
        Assert.Equal(-4.5f, CursorY);
        Press(KeyCode.UpArrow);
        Assert.Equal(-3f, CursorY);
    }

    [Fact]
    public void ReturnOnTheThirdChoiceOpensSettingsAndOnTheFourthQuits()
    {
        Menus();
        Press(KeyCode.S);
        Press(KeyCode.S);
        Press(KeyCode.Return);
        Assert.Equal("Settings", Scene);
        Assert.Contains("Settings Loaded", output.ToString());
        // Build index 0 is Menu, so this reloads the main menu with its cursor back at the top.
        SceneManager.LoadScene(0);
        Host.Frame();
        // Three downs reach the fourth choice, whose Return must print the quit line and, through
        // Application.Quit, clear isPlaying.
        for (int i = 0; i < 3; i++)
        {
            Press(KeyCode.S);
        }
        Host.Frame(KeyCode.Return);
        Assert.Contains("Successfully Quit", output.ToString());
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void SettingsChoicesLeadToMusicResolutionAndTheMenu()
    {
        Menus();
        SceneManager.LoadScene("Settings");
        Host.Frame();
        // SceneChange is called directly, as the back button would, to return to Settings after
        // each choice.
        var button = new Transition();
        // Settings is rebuilt on each return, so the downs count from its top: 0, 1 and 2 downs
        // pick Music, Resolution and Menu.
        foreach ((int downs, string scene) in new[] { (0, "Music"), (1, "Resolution"), (2, "Menu") })
        {
            for (int i = 0; i < downs; i++)
            {
                Press(KeyCode.DownArrow);
            }
            Press(KeyCode.Return);
            Assert.Equal(scene, Scene);
            button.SceneChange();
            Host.Frame();
            Assert.Equal("Settings", Scene);
        }
    }

    [Fact]
    public void MenuMusicCarriesOnUntilPlay()
    {
        Menus();
        // The same object must survive the move to Settings while the copy Settings builds is
        // gone, and be destroyed once Play loads.
        GameObject music = Find("Audio");
        Assert.NotNull(music);
        SceneManager.LoadScene("Settings");
        Host.Frame();
        Assert.Same(music, Find("Audio"));
        Assert.Null(Find("Music"));
        SceneManager.LoadScene("Play");
        Host.Frame();
        Assert.False(music);
    }

    [Fact]
    public void FrameRateTurnsVSyncOffAndHoldsTheTarget()
    {
        Start(("Menu", () => Make("FrameRate", 0, 0).AddComponent<FrameRate>().fps = 30));
        Assert.Equal(0, QualitySettings.vSyncCount);
        Assert.Equal(30, Application.targetFrameRate);
        // Stepping a frame after raising the target checks that FrameRate puts 30 back on later
        // frames too.
        Application.targetFrameRate = 120;
        Host.Frame();
        Assert.Equal(30, Application.targetFrameRate);
    }

    // The music and sound sliders, wired to their scripts as the scene does.
    static void Volume()
    {
        var mixer = new AudioMixer();
        GameObject music = Make("MusicSlider", 0, 0);
        var musicSlider = music.AddComponent<Slider>();
        music.AddComponent<SliderOnMove>();
        var musicVolume = Make("MusicVolume", 0, 0).AddComponent<MusicVolume>();
        musicVolume.musicSlider = musicSlider;
        musicVolume.musicMixer = mixer;
        musicVolume.musicText = musicVolume.gameObject.AddComponent<Text>();
        musicSlider.onValueChanged.AddListener(musicVolume.SetLevel);
        var soundSlider = Make("SoundSlider", 0, 0).AddComponent<Slider>();
        var soundVolume = Make("SoundVolume", 0, 0).AddComponent<SoundVolume>();
        soundVolume.soundSlider = soundSlider;
        soundVolume.soundMixer = mixer;
        soundVolume.soundText = soundVolume.gameObject.AddComponent<Text>();
        soundSlider.onValueChanged.AddListener(soundVolume.SetSoundLevel);
    }

    static float Mixer(string name)
    {
        Find("MusicVolume").GetComponent<MusicVolume>().musicMixer.GetFloat(name, out float value);
        return value;
    }

    static void Move(MoveDirection direction)
    {
        Find("MusicSlider").GetComponent<SliderOnMove>().OnMove(new AxisEventData { moveDir = direction });
    }

    [Fact]
    public void VolumeStartsAtTheSavedLevelAndStepsByATenth()
    {
        Start(("Music", Volume));
        Slider slider = Find("MusicSlider").GetComponent<Slider>();
        Assert.Equal(0.75f, slider.value);
        // With no saved level the music slider starts at 0.75 and the mixer gets 20 × log10(0.75)
        // ≈ -2.499 dB; the sound slider at 1 gives 0 dB.
        Assert.Equal(20 * System.Math.Log10(0.75), Mixer("MusicVolume"), 4);
        Assert.Equal("75%", Find("MusicVolume").GetComponent<Text>().text);
        Assert.Equal(1f, Find("SoundSlider").GetComponent<Slider>().value);
        Assert.Equal(0f, Mixer("SoundVolume"));
        Assert.Equal("100%", Find("SoundVolume").GetComponent<Text>().text);
        Move(MoveDirection.Right);
        // Each Right step adds 0.1: 0.75 to 0.85, then 0.95, then 1, where the slider's top cuts
        // 1.05 back.
        Assert.Equal(0.85f, slider.value, 4);
        Move(MoveDirection.Right);
        Move(MoveDirection.Right);
        Assert.Equal(1f, slider.value);
        Move(MoveDirection.Left);
        Assert.Equal(0.9f, slider.value, 4);
        Assert.Equal(0.9f, PlayerPrefs.GetFloat("MusicVolume"), 4);
    }

    [Fact]
    public void AfterADragStepsStartThereAndTheLevelLastsToTheNextRun()
    {
        Start(("Music", Volume));
        Find("MusicSlider").GetComponent<Slider>().value = 0.3f;
        // Ending a drag at 0.3 makes steps start from there, so one Left gives 0.2.
        Find("MusicSlider").GetComponent<SliderOnMove>().OnEndDrag(new PointerEventData());
        Move(MoveDirection.Left);
        // Quit writes PlayerPrefs to their file, and the fresh Start after Host.Reset must read
        // 0.2 back into the slider and its label.
        Application.Quit();
        Host.Reset();
        Start(("Music", Volume));
        Assert.Equal(0.2f, Find("MusicSlider").GetComponent<Slider>().value, 4);
        Assert.Equal("20%", Find("MusicVolume").GetComponent<Text>().text);
    }
}
