/*
 * Builds two scenes in code and drives the stub engine from standard input, one frame per line.
 * Main registers both builders with Host, then queues "Play", which is built at the start of the
 * first Frame. It passes each line's keys to Host.Frame. At the end it prints the active scene,
 * the player's position and the heart label's text.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Loads level "Play" and runs one frame for each line of input, the line naming the keys held.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.AddScene("Play", BuildPlay);
        Host.AddScene("Scene 2", BuildScene2);
        SceneManager.LoadScene("Play");
        string line;
        // isPlaying is tested before reading, so no further line is consumed once the game has
        // quit.
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so a blank line or extra spaces give a frame with no key
            // held; a word that is not a KeyCode name makes Enum.Parse throw.
            Host.Frame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<KeyCode>).ToArray());
        }
        Console.WriteLine(SceneManager.GetActiveScene().name + " " + GameObject.FindGameObjectWithTag("Player").transform.position
            + " " + GameObject.Find("HeartLabel").GetComponent<Text>().text);
    }

    // Two hearts on the ground, then the finish and its closed transition.
    public static void BuildPlay()
    {
        GameObject player = BuildPlayer();
        Make("Ground", 10, -1, "Ground").AddComponent<BoxCollider2D>().size = new Vector2(40, 1);
        foreach (float x in new[] { 3f, 5f })
        {
            GameObject heart = Make("Heart", x, 0.25f, "Heart");
            heart.AddComponent<HeartValue>();
            Box(heart, 0.5f, 0.5f, true);
        }
        GameObject camera = Make("Camera", 0, 0);
        camera.AddComponent<CameraMoveScene1>().playerPosition = player.transform;
        GameObject heartText = Make("HeartLabel", 0, 0);
        heartText.AddComponent<HeartText>().heartScore = heartText.AddComponent<Text>();
        GameObject transition = Make("Transition", 10, 0);
        transition.AddComponent<TransitionSpace>();
        Box(transition, 1, 1, true);
        // The builder runs while Host is building, and the pass after it skips inactive objects,
        // so TransitionSpace gets Awake only when SetActive(true) is later called on this object.
        transition.SetActive(false);
        GameObject finish = Make("Finish", 8, 0);
        var collect = finish.AddComponent<FinishCollectScene1>();
        // The boxed 2 is an int, so the private field must accept an int or SetValue throws.
        Set(collect, "value", 2);
        collect.transition = transition;
        collect.sprite = finish;
        Box(finish, 1, 1, true);
    }

    // The hearts carried over from "Play".
    public static void BuildScene2()
    {
        BuildPlayer();
        GameObject label = Make("HeartLabel", 0, 0);
        label.AddComponent<LoadHeart>().newText = label.AddComponent<Text>();
    }

    public static GameObject BuildPlayer()
    {
        GameObject player = Make("Player", 0, 0, "Player");
        player.AddComponent<Rigidbody2D>();
        Box(player, 1, 1, false);
        var movement = player.AddComponent<PlayerMovement>();
        movement.moveSpeed = 3.5f;
        Set(movement, "jumpVelocity", 5f);
        Set(movement, "anim", player.AddComponent<Animator>());
        GameObject feet = Make("GroundCheck", 0, -0.5f);
        // Parenting keeps the world position, so the feet stay at (0, -0.5), which becomes their
        // local position under the player at the origin.
        feet.transform.parent = player.transform;
        feet.AddComponent<GroundCheck>();
        Box(feet, 0.8f, 0.2f, false);
        return player;
    }

    public static GameObject Make(string name, float x, float y, string tag = "Untagged")
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    public static BoxCollider2D Box(GameObject obj, float width, float height, bool trigger)
    {
        var box = obj.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    // Sets a private [SerializeField] field, as a scene file does.
    public static void Set(object target, string field, object value)
    {
        // GetField finds no private field declared on a base class; such a field or a wrong name
        // gives null and a NullReferenceException.
        target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
    }
}
