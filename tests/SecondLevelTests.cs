/*
 * Runs the second level's scripts on small layouts: a spawned player and the camera, carried
 * hearts and the finish, archers and their arrows, spikes and pits, secret blocks and a strawberry
 * platform. Scene2 loads a layout as Scene 2 with an empty Scene 3 after it; most layouts start
 * with Spawner, which puts a copy of a player prefab into the level, and Player reads that copy
 * from SpawnPlayer. Tests step frames with keys held, move objects by hand, and check which
 * objects exist or are active, the scene, PlayerPrefs and the console output. Frame counts are at
 * 60 a second, so 102 frames are 1.7 s.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

public class SecondLevelTests : Run
{
    void Scene2(System.Action build)
    {
        Start(("Scene 2", build), ("Scene 3", () => { }));
    }

    [Fact]
    public void SpawnPlayerSpawnsACopyThatTheCameraFollows()
    {
        GameObject prefab = null;
        // The builder runs inside Start, so the lambda captures the prefab for the later check
        // that only the copy animates.
        Scene2(() => prefab = Spawner(2, 1).clonePlayer);
        Assert.Equal("Player(Clone)", Player.name);
        Transform camera = Find("Camera").transform;
        camera.position = new Vector3(0, 0, -10);
        Frames(2, KeyCode.RightArrow);
        Assert.True(Player.GetComponent<Animator>().GetBool("isWalkingRight"));
        Assert.False(prefab.GetComponent<Animator>().GetBool("isWalkingRight"));
        Assert.Equal(3.5f, Player.GetComponent<Rigidbody2D>().velocity.x);
        // Spawned at x 2, the copy is expected one frame's walk along: 2 + 3.5/60 ≈ 2.0583.
        Assert.Equal(2f + 3.5f / 60, Player.transform.position.x, 4);
        Assert.Same(Player.transform, SpawnPlayer.spawnPlayerInstance.waterBladePosition.transform.parent);
        Assert.Equal(Player.transform.position.x, camera.position.x);
        // Spawned at y 1, so the raised camera sits at 1 + 0.5.
        Assert.Equal(1.5f, camera.position.y);
        Assert.Equal(-10f, camera.position.z);
    }

    // Saved hearts, a heart before the finish (value 3) and one after it, and its closed
    // transition.
    static void Hearts()
    {
        Spawner(0, 0);
        GameObject label = Make("HeartLabel", 0, 0);
        var load = label.AddComponent<LoadHeart>();
        load.newText = label.AddComponent<Text>();
        // The value LoadHeart is expected to keep when nothing is saved.
        load.newScore = 1;
        foreach (float x in new[] { 2f, 5.5f })
        {
            GameObject heart = Make("Heart", x, 0, "Heart");
            heart.AddComponent<HeartValue2>();
            Box(heart, 0.5f, 0.5f, true);
        }
        GameObject transition = Make("Transition", 7, 0);
        transition.AddComponent<TransitionScene2>();
        Box(transition, 1, 1, true);
        transition.SetActive(false);
        GameObject finish = Make("Finish", 4, 0);
        var collect = finish.AddComponent<FinishCollect>();
        // The finish is expected to open only at a score equal to 3, then show the hidden
        // transition at x 7.
        Set(collect, "value", 3);
        collect.transition = transition;
        collect.sprite = finish;
        Box(finish, 1, 1, true);
    }

    [Fact]
    public void CarriedHeartsCountOnAndLeadToScene3()
    {
        PlayerPrefs.SetInt("heart", 2);
        Scene2(Hearts);
        // The saved 2 shows at the start; 40 frames of walking, about 2.33 units, take the heart
        // at x 2.
        Assert.Equal("x 2", LoadHeart.Loadinstance.newText.text);
        Frames(40, KeyCode.RightArrow);
        Assert.Equal("x 3", LoadHeart.Loadinstance.newText.text);
        // The heart taken between the finish and the transition is saved too.
        Frames(100, KeyCode.RightArrow);
        Assert.Equal("Scene 3", Scene);
        // Hearts at 2 and 5.5 on top of the saved 2 give the 4 saved when Scene 3 loads.
        Assert.Equal(4, PlayerPrefs.GetInt("heart"));
        Assert.Contains("Saved", output.ToString());
    }

    [Fact]
    public void WithoutSavedHeartsItsOwnValueShowsAndTooManyKeepTheFinishClosed()
    {
        Scene2(Hearts);
        Assert.Equal(1, LoadHeart.Loadinstance.newScore);
        Assert.Equal("", LoadHeart.Loadinstance.newText.text);
        LoadHeart.Loadinstance.newScore = 3;
        // From 3, the heart at x 2 makes 4, not the finish's value, so the transition stays
        // inactive and Find gives nothing for it.
        Frames(140, KeyCode.RightArrow);
        Assert.Equal("Scene 2", Scene);
        Assert.False(Find("Transition"));
    }

    // An archer on the right watching a box on the way.
    static void Archers()
    {
        Spawner(0, 0);
        GameObject archer = Make("Archer", 12, 0, "Archer");
        archer.AddComponent<EnemyController>();
        Box(archer, 1, 1, true);
        GameObject arrow = Host.Prefab(Make("Arrow", 0, 0));
        arrow.AddComponent<Rigidbody2D>();
        arrow.AddComponent<ArrowMove>().speed = 3;
        var hide = arrow.AddComponent<ArrowPrefab>();
        hide.archer = archer;
        hide.arrowPrefab1 = arrow;
        var spawn = Make("ArrowSpawner", 0, 0).AddComponent<SpawnArrow>();
        spawn.arrowClone = spawn.arrowPrefab = arrow;
        spawn.arrowSpawnArea = Make("ArrowPoint", 8, 3).transform;
        // The view spans x 2 to 6 and y -2 to 2; the player inside it sets the arrows off.
        GameObject view = Make("View", 4, 0, "POV1");
        view.AddComponent<ArrowTrigger>();
        Box(view, 4, 4, true);
    }

    [Fact]
    public void ArrowsFlyEvery1_7SecondsWhileThePlayerIsInView()
    {
        Scene2(Archers);
        SpawnArrow spawn = SpawnArrow.spawnArrowInstance;
        GameObject prefab = spawn.arrowPrefab;
        Frames(26, KeyCode.RightArrow);
        // Until the player enters the view, on the 27th frame, arrowClone still holds the prefab.
        Assert.Same(prefab, spawn.arrowClone);
        Host.Frame(KeyCode.RightArrow);
        GameObject first = spawn.arrowClone;
        Assert.Equal("Arrow(Clone)", first.name);
        // A second arrow follows 102 frames, 1.7 s, after the first: 101 frames keep the first,
        // the next brings the second.
        Frames(101);
        Assert.Same(first, spawn.arrowClone);
        Host.Frame();
        GameObject second = spawn.arrowClone;
        Assert.NotSame(first, second);
        // The first arrow lasts 150 frames, 2.5 s: 102 up to the second arrow, 47 more alive, gone
        // on the one after.
        Frames(47);
        Assert.True(first);
        Host.Frame();
        Assert.False(first);
        Assert.True(second);
        Frames(60, KeyCode.LeftArrow);
        // After 60 frames walking left the player is out of view and arrowClone is back to the
        // prefab.
        Assert.Same(prefab, spawn.arrowClone);
        // Out of view and back within 1.7 s, only the new entry's arrows fly.
        foreach (float x in new[] { 2f, 0f, 2f })
        {
            Player.transform.position = new Vector3(x, 0, 0);
            Frames(2);
        }
        GameObject third = spawn.arrowClone;
        // The first re-entry came 4 frames before the last, so a timer kept from it would fire
        // within these 99 frames (4 + 99 > 102); the arrow must stay the same.
        Frames(99);
        Assert.Same(third, spawn.arrowClone);
    }

    [Fact]
    public void AnArrowHomesOnThePlayerAndGoesWithItsArcher()
    {
        Scene2(Archers);
        Frames(27, KeyCode.RightArrow);
        Host.Frame();
        Transform arrow = SpawnArrow.spawnArrowInstance.arrowClone.transform;
        Vector3 before = Player.transform.position - arrow.position;
        Host.Frame();
        Vector3 after = Player.transform.position - arrow.position;
        // At speed 3 the arrow closes 3/60 = 0.05 units a frame on the player and points along the
        // line to it, so its heading's y matches the unit offset's y.
        Assert.Equal(before.magnitude - 3f / 60, after.magnitude, 4);
        Vector3 heading = arrow.rotation * new Vector3(1, 0, 0);
        Assert.Equal(after.y / after.magnitude, heading.y, 3);
        Find("Archer").SetActive(false);
        Host.Frame();
        // Deactivating the archer must deactivate its live arrow by the next frame.
        Assert.False(arrow.gameObject.activeSelf);
    }

    [Fact]
    public void AnArcherKillsAWalkingPlayerAndFallsToADash()
    {
        Scene2(Archers);
        GameObject archer = Find("Archer");
        // Placed on the archer while walking, the player dies; the level is expected to reload,
        // destroying this archer, so the new one is looked up again.
        Player.transform.position = new Vector3(12, 0, 0);
        Frames(2);
        Assert.Contains("Player Died", output.ToString());
        Assert.False(archer);
        archer = Find("Archer");
        Player.transform.position = new Vector3(9, 0, 0);
        Host.Frame(KeyCode.RightArrow);
        // Dashing into the archer from x 9 kills it instead, and the scene stays Scene 2.
        Frames(10, KeyCode.RightArrow, KeyCode.Z);
        Assert.False(archer.activeSelf);
        Assert.Contains("Archer died", output.ToString());
        Assert.Equal("Scene 2", Scene);
    }

    // Spikes over a fake floor on the right, Kill2 on the left.
    static void Hazards()
    {
        Spawner(0, 0);
        GameObject floor = Make("FakeGround", 3, -1, "Ground");
        // The fake floor spans x 2 to 4 under the spikes, which span 2.5 to 3.5.
        Box(floor, 2, 1, false);
        GameObject spikes = Make("Spikes", 3, 0);
        spikes.AddComponent<SpikeKills>().fakeGround = floor;
        Box(spikes, 1, 1, true);
        GameObject pit = Make("Pit", -3, 0);
        pit.AddComponent<Kill2>();
        Box(pit, 1, 1, true);
    }

    [Fact]
    public void SpikesRAndKill2ReloadTheLevel()
    {
        Scene2(Hazards);
        GameObject floor = Find("FakeGround");
        // Within 36 frames the spikes are reached and the old floor destroyed by the reload; one
        // frame on, the new floor is active and the player back at spawn x 0.
        Frames(36, KeyCode.RightArrow);
        Assert.False(floor.activeSelf);
        Assert.False(floor);
        Host.Frame();
        Assert.True(Find("FakeGround").activeSelf);
        Assert.Equal(0f, Player.transform.position.x);
        Frames(10, KeyCode.RightArrow);
        GameObject player = Player;
        Press(KeyCode.R);
        // R reloads too: the old player copy is destroyed and a new one stands at 0.
        Assert.False(player);
        Assert.Equal(0f, Player.transform.position.x);
        Frames(40, KeyCode.LeftArrow);
        // Forty frames left would carry the player about 2.33 units toward the pit at -3.5 to
        // -2.5; ending right of -1.5 shows Kill2 sent it back to 0 on the way.
        Assert.True(Player.transform.position.x > -1.5f);
    }

    // A secret heart and three secret blocks where the player stands, a pit and the ground that
    // replaces it.
    static void Secrets()
    {
        // Spawned at x 1 on all four secret boxes, so the player overlaps them from the start.
        Spawner(1, 0);
        var re = Make("ReSecret", 0, 0).AddComponent<ReSecret>();
        GameObject[] secrets = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            secrets[i] = Make("Secret" + i, 1, 0);
            secrets[i].AddComponent<Secret>();
            Box(secrets[i], 0.5f, 0.5f, true);
        }
        re.heart = secrets[0];
        re.s2 = secrets[1];
        re.s3 = secrets[2];
        re.s4 = secrets[3];
        re.pitFall = Make("PitFall", 5, -1);
        re.restoreGround = Make("RestoreGround", 5, -1);
        re.restoreGround.SetActive(false);
    }

    [Fact]
    public void TheSecretPathFallsAndComesBackInTime()
    {
        Scene2(Secrets);
        var re = Find("ReSecret").GetComponent<ReSecret>();
        Assert.False(re.heart.activeSelf);
        // pitFall is expected to go on the 18th frame of these checks, 0.3 s.
        Frames(17);
        Assert.True(re.pitFall.activeSelf);
        Host.Frame();
        Assert.False(re.pitFall.activeSelf);
        // restoreGround is expected 120 frames, 2 s, after pitFall goes.
        Frames(119);
        Assert.False(re.restoreGround.activeSelf);
        Host.Frame();
        Assert.True(re.restoreGround.activeSelf);
        foreach ((GameObject secret, int frame) in new[] { (re.s2, 301), (re.s3, 361), (re.s4, 421) })
        {
            // Steps to one frame before the target count, so the next frame is the one that must
            // bring the block: at frameCount 139, Frames(161) reaches 300.
            Frames(frame - 1 - Time.frameCount);
            Assert.False(secret.activeSelf);
            Host.Frame();
            Assert.True(secret.activeSelf);
            // The blocks come back 60 frames, 1 s, apart, each solid rather than a trigger.
            Assert.False(secret.GetComponent<BoxCollider2D>().isTrigger);
        }
    }

    // A strawberry in the spawner's box.
    static void Strawberry()
    {
        var spawner = Make("PlatformSpawner", 0, 0).AddComponent<PlatformSpawner>();
        // The spawner's trigger spans -0.5 to 0.5 with the strawberry inside from the start; the
        // berry's own body lets the stub report the overlap.
        Box(spawner.gameObject, 1, 1, true);
        spawner.platform = spawner.platformFill = Host.Prefab(Make("Platform", 0, 0));
        spawner.spawnpoint = Make("PlatformPoint", 5, 2).transform;
        GameObject berry = Make("Strawberry", 0, 0, "Strawberry");
        berry.AddComponent<Rigidbody2D>();
        Box(berry, 0.5f, 0.5f, false);
    }

    [Fact]
    public void AStrawberrySpawnsThePlatformUntilASecondAfterItLeaves()
    {
        Scene2(Strawberry);
        var spawner = Find("PlatformSpawner").GetComponent<PlatformSpawner>();
        GameObject platform = spawner.platform;
        Assert.Equal("Platform(Clone)", platform.name);
        // A platform copy stands at the spawn point, x 5, from the first frame.
        Assert.Equal(5f, platform.transform.position.x);
        Find("Strawberry").transform.position = new Vector3(3, 0, 0);
        Frames(60);
        Assert.True(platform);
        Host.Frame();
        // Moved to x 3 the berry leaves the box; the copy lasts 60 frames, 1 s, and is gone on the
        // 61st.
        Assert.False(platform);
        Host.Frame();
        // One frame after, the spawner holds platformFill again until the berry comes back.
        Assert.Same(spawner.platformFill, spawner.platform);
        Find("Strawberry").transform.position = new Vector3(0, 0, 0);
        Host.Frame();
        Assert.Equal("Platform(Clone)", spawner.platform.name);
    }
}
