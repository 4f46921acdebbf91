using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the game on the stand-in; what the scripts print is kept in output.
/// </summary>
public abstract class Run : IDisposable
{
    protected readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Run()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    // Registers the scenes in build order and loads the first.
    protected static void Start(params (string name, Action build)[] scenes)
    {
        foreach (var scene in scenes)
        {
            Host.AddScene(scene.name, scene.build);
        }
        SceneManager.LoadScene(scenes[0].name);
        Host.Frame();
    }

    // SpawnPlayer with a player prefab that has water-blade points and a dash box, and a camera
    // following the spawned copy.
    protected static SpawnPlayer Spawner(float x, float y)
    {
        GameObject prefab = Host.Prefab(Program.BuildPlayer());
        foreach (string side in new[] { "Right", "Left" })
        {
            Program.Make("WaterBlade" + side, side == "Right" ? 1 : -1, 0, "WaterBlade" + side).transform.parent = prefab.transform;
        }
        GameObject sword = Program.Make("Sword", 0, 0);
        sword.transform.parent = prefab.transform;
        sword.AddComponent<KillEnemyScene2>().anim = prefab.GetComponent<Animator>();
        Program.Box(sword, 1, 1, true).offset = new Vector2(1, 0);
        var spawner = Program.Make("Spawner", 0, 0).AddComponent<SpawnPlayer>();
        spawner.clonePlayer = prefab;
        spawner.spawnPoint = Program.Make("Spawn", x, y).transform;
        Program.Make("Camera", 0, 0).AddComponent<CameraMove>();
        return spawner;
    }

    protected static GameObject Player
    {
        get { return SpawnPlayer.spawnPlayerInstance.clonePlayer; }
    }

    protected static void Frames(int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame(keys);
        }
    }

    // A key pressed for one frame, then let go.
    protected static void Press(KeyCode key)
    {
        Host.Frame(key);
        Host.Frame();
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }
}
