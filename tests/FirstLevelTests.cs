/*
 * Drives the first level frame by frame and checks what its scripts are expected to do: walking,
 * jumping, dashing, the camera, hearts, the finish, a patrolling monkey, and dying and respawning.
 * Play loads the level from the given builder as the Play scene, with Scene 2 registered after it,
 * then caches the tagged player, its body and its animator for the assertions. Tests hold keys
 * through Frames, Press and Host.Frame, then inspect velocities, animator flags, the heart label,
 * the active scene, PlayerPrefs and the captured console output. BuildResets lays out a small
 * level for the death and reset tests, and Collected puts it in the state of a heart already
 * taken.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

public class FirstLevelTests : Run
{
    GameObject player;
    Rigidbody2D body;
    Animator anim;

    void Play(System.Action build)
    {
        // Scene 2 is registered after Play so the finish has a scene to load.
        Start(("Play", build), ("Scene 2", BuildScene2));
        player = GameObject.FindGameObjectWithTag("Player");
        body = player.GetComponent<Rigidbody2D>();
        anim = player.GetComponent<Animator>();
    }

    static string Label()
    {
        return Find("HeartLabel").GetComponent<Text>().text;
    }

    [Fact]
    public void TouchingAHeartCountsIt()
    {
        Play(BuildPlay);
        Frames(45, KeyCode.RightArrow);
        // Forty-five frames at 3.5 units a second cover about 2.6 units, which must reach a heart
        // of the level and show x 1.
        Assert.Equal("x 1", Label());
    }

    [Fact]
    public void ArrowsWalkAndNoKeyIdles()
    {
        Play(BuildPlay);
        Host.Frame(KeyCode.RightArrow);
        // The walking speed is 3.5 either way, and A walks left just as the left arrow does,
        // clearing the right-walk flag.
        Assert.Equal(3.5f, body.velocity.x);
        Assert.True(anim.GetBool("isWalkingRight"));
        Host.Frame(KeyCode.A);
        Assert.Equal(-3.5f, body.velocity.x);
        Assert.True(anim.GetBool("isWalkingLeft") && !anim.GetBool("isWalkingRight"));
        // With no key the speed drops to 0 at once and Idle is set.
        Host.Frame();
        Assert.Equal(0f, body.velocity.x);
        Assert.True(anim.GetBool("Idle") && !anim.GetBool("isWalkingLeft"));
    }

    [Fact]
    public void SpaceJumpsOnlyFromTheGroundAndGravityCutsTheJump()
    {
        Play(BuildPlay);
        var movement = player.GetComponent<PlayerMovement>();
        // Walking off a ledge that lies on the ground leaves the player on the ground.
        Box(Make("Ledge", 0.5f, -1, "Ground"), 1, 1, false);
        Frames(30, KeyCode.RightArrow);
        Assert.True(movement.isGrounded);
        Host.Frame(KeyCode.Space);
        // A jump from the ground sets the upward speed to 5.
        Assert.Equal(5f, body.velocity.y);
        Frames(10, KeyCode.Space);
        // While Space stays held after the jump the upward speed holds at 5.
        Assert.Equal(5f, body.velocity.y);
        Assert.False(movement.isGrounded);
        Host.Frame();
        // The first frame without Space takes one frame of gravity off, 9.81/60 ≈ 0.1635, giving
        // about 4.8365.
        Assert.Equal(5f - 9.81f / 60, body.velocity.y, 3);
        Host.Frame(KeyCode.Space);
        // Pressing Space again in the air does not restore the jump speed.
        Assert.True(body.velocity.y < 5f);
        body.velocity = new Vector2(0, -1);
        Host.Frame();
        // Falling, gravity counts 1.5 times: -1 - 1.5 × 9.81/60 ≈ -1.2453.
        Assert.Equal(-1f - 1.5f * 9.81f / 60, body.velocity.y, 3);
    }

    [Fact]
    public void ZWhileWalkingDashesForAMoment()
    {
        Play(BuildPlay);
        var movement = player.GetComponent<PlayerMovement>();
        Press(KeyCode.Z);
        // Z while standing still does not dash.
        Assert.Equal(3.5f, movement.moveSpeed);
        Host.Frame(KeyCode.RightArrow);
        Host.Frame(KeyCode.RightArrow, KeyCode.Z);
        Assert.Equal(15.5f, movement.moveSpeed);
        Assert.True(anim.GetBool("isRightDashing"));
        Frames(17, KeyCode.RightArrow);
        // The dash lasts 18 frames, 0.3 s: the Z frame and 17 more at 15.5, then the walking speed
        // comes back.
        Assert.Equal(15.5f, movement.moveSpeed);
        Host.Frame(KeyCode.RightArrow);
        Assert.Equal(3.5f, movement.moveSpeed);
        Assert.False(anim.GetBool("isRightDashing"));
    }

    [Fact]
    public void CameraFollowsThePlayerRaised()
    {
        Play(BuildPlay);
        Transform camera = Find("Camera").transform;
        camera.position = new Vector3(0, 0, -10);
        Frames(30, KeyCode.RightArrow);
        Assert.Equal(player.transform.position.x, camera.position.x);
        // The camera takes the player's x and its y raised by 0.5, keeping its own z.
        Assert.Equal(player.transform.position.y + 0.5f, camera.position.y);
        Assert.Equal(-10f, camera.position.z);
    }

    [Fact]
    public void OnlyThePlayerCountsAHeartAndCollectHidesIt()
    {
        Play(BuildPlay);
        GameObject rock = Make("Rock", 3, 0.25f);
        rock.AddComponent<Rigidbody2D>();
        Box(rock, 0.2f, 0.2f, false);
        Host.Frame();
        // A rock with its own body can set off a heart's contact, which is expected to print DNE
        // and leave the label empty: only the player counts.
        Assert.Contains("DNE", output.ToString());
        Assert.Equal("", Label());
        player.AddComponent<Collect>();
        Frames(45, KeyCode.RightArrow);
        Assert.Equal(5f, GameObject.FindGameObjectWithTag("Heart").transform.position.x);
    }

    [Fact]
    public void TheFinishWithBothHeartsLeadsToScene2()
    {
        Play(BuildPlay);
        // A heart taken between the finish and the transition is saved too.
        GameObject heart = Make("Heart", 9, 0.25f, "Heart");
        heart.AddComponent<HeartValue>();
        Box(heart, 0.5f, 0.5f, true);
        Frames(200, KeyCode.RightArrow);
        Assert.Equal("Scene 2", Scene);
        // Three is the level's own hearts plus the one added at x 9, both saved and shown.
        Assert.Equal(3, PlayerPrefs.GetInt("heart"));
        Assert.Equal("x 3", Label());
    }

    [Fact]
    public void TheFinishStaysClosedWithOtherThanValueHearts()
    {
        Play(BuildPlay);
        // A score other than the finish's value keeps it shut: after 200 frames the scene is still
        // Play and nothing is saved.
        HeartText.instance.score = 1;
        Frames(200, KeyCode.RightArrow);
        Assert.Equal("Play", Scene);
        Assert.False(PlayerPrefs.HasKey("heart"));
    }

    [Fact]
    public void MonkeyTurnsWhereTheGroundEnds()
    {
        Start(("Play", () =>
        {
            // The ground spans x -2 to 2, with its top at y -0.5.
            Box(Make("Ground", 0, -1, "Ground"), 4, 1, false);
            GameObject monkey = Make("Monkey", 0, 0, "Monkey");
            var patrol = monkey.AddComponent<EnemyPatrol>();
            patrol.speed = 2;
            patrol.distance = 1;
            // The detector sits 0.6 ahead of the monkey, just above the ground's top; the turn is
            // expected once it passes the ground's end, about 1.4 from the centre on either side,
            // inside the asserted ranges.
            patrol.groundDetector = Make("Detector", 0.6f, -0.4f).transform;
            patrol.groundDetector.parent = monkey.transform;
        }));
        Transform monkey = Find("Monkey").transform;
        float min = 0, max = 0;
        for (int i = 0; i < 300; i++)
        {
            Host.Frame();
            // Clamp keeps a running minimum here: with min 0 and x -1.2 it gives -1.2, with x 0.5
            // it keeps 0, and it never goes below -9; the next line keeps the maximum the same
            // way.
            min = Mathf.Clamp(monkey.position.x, -9, min);
            max = Mathf.Clamp(monkey.position.x, max, 9);
        }
        Assert.InRange(max, 1f, 1.5f);
        Assert.InRange(min, -1.5f, -1f);
    }

    // A monkey ahead of the player, a collected heart and a kill zone below.
    static void BuildResets()
    {
        GameObject player = BuildPlayer();
        GameObject heart = Make("Heart", 20, 0, "Heart");
        GameObject label = Make("HeartLabel", 0, 0);
        label.AddComponent<HeartText>().heartScore = label.AddComponent<Text>();
        // The monkey's 1×1 box spans x 2.5 to 3.5 on the player's path right.
        GameObject monkey = Make("Monkey", 3, 0, "Monkey");
        Box(monkey, 1, 1, false);
        var contact = monkey.AddComponent<EnemyContact>();
        // A 4-wide box at y -10; it and the monkey share the same spawn at x -5, hearts, monkeys
        // and label.
        var kill = Make("KillZone", 0, -10).AddComponent<Kill>();
        Box(kill.gameObject, 4, 1, false);
        contact.player = kill.player = player.transform;
        contact.spawnPoint = kill.spawnPoint = Make("Spawn", -5, 0).transform;
        contact.anim = kill.anim = player.GetComponent<Animator>();
        contact.stopMove = kill.stopMove = player;
        contact.hearts = kill.hearts = new List<GameObject> { heart };
        contact.monkeys = kill.monkeys = new List<GameObject> { monkey };
        contact.text = kill.text = label.GetComponent<Text>();
        GameObject sword = Make("Sword", 0, 0);
        sword.transform.parent = player.transform;
        sword.AddComponent<KillEnemy>().anim = player.GetComponent<Animator>();
        // A trigger box one unit ahead of the player, which is expected to kill the monkey only
        // during a dash, since walking into it kills the player instead.
        Box(sword, 1, 1, true).offset = new Vector2(1, 0);
    }

    /// <summary>
    /// Puts the level in the state after a heart has been taken, heart hidden and score raised by
    /// 2, so a reset can be seen bringing both back.
    /// </summary>
    void Collected()
    {
        Find("Heart").SetActive(false);
        HeartText.instance.ChangeScore(2);
    }

    [Fact]
    public void WalkingIntoAMonkeyKillsThenRespawnsWithTheLevelBack()
    {
        Play(BuildResets);
        GameObject heart = Find("Heart");
        Collected();
        Frames(35, KeyCode.RightArrow);
        Assert.True(player.activeSelf);
        Host.Frame(KeyCode.RightArrow);
        // Alive after 35 frames, the player dies on the 36th as it reaches the monkey.
        Assert.False(player.activeSelf);
        Assert.Contains("Player has died", output.ToString());
        Frames(89);
        Assert.False(player.activeSelf);
        Host.Frame();
        // Death lasts 90 frames, 1.5 s: 89 still dead, the 90th respawns at x -5 with the heart
        // back and the score at 0.
        Assert.True(player.activeSelf);
        Assert.Equal(-5f, player.transform.position.x);
        Assert.True(heart.activeSelf);
        Assert.Equal("x 0", Label());
    }

    [Fact]
    public void DashingIntoAMonkeyKillsTheMonkey()
    {
        Play(BuildResets);
        GameObject monkey = Find("Monkey");
        Host.Frame(KeyCode.RightArrow);
        Frames(10, KeyCode.RightArrow, KeyCode.Z);
        Assert.False(monkey.activeSelf);
        // Both the monkey and its contact script are off, so it can no longer kill.
        Assert.False(monkey.GetComponent<EnemyContact>().enabled);
        Assert.True(player.activeSelf);
        Assert.Contains("Killed Monkey", output.ToString());
    }

    [Fact]
    public void RPutsEverythingBack()
    {
        Play(BuildResets);
        GameObject heart = Find("Heart"), monkey = Find("Monkey");
        Collected();
        // Turns the monkey off by hand, as a dash does, to see R bring it back.
        monkey.GetComponent<EnemyContact>().enabled = false;
        monkey.SetActive(false);
        Frames(10, KeyCode.RightArrow);
        Host.Frame(KeyCode.R);
        Assert.Equal(-5f, player.transform.position.x);
        Assert.True(heart.activeSelf && monkey.activeSelf && monkey.GetComponent<EnemyContact>().enabled);
        Assert.Equal("x 0", Label());
    }

    [Fact]
    public void TheKillZonePlaysDeathThenRespawns()
    {
        Play(BuildResets);
        Collected();
        // Moved into the kill zone's box; one frame sets isDead, turns PlayerMovement off and
        // resets the score.
        player.transform.position = new Vector3(0, -10, 0);
        Host.Frame();
        Assert.True(anim.GetBool("isDead"));
        Assert.False(player.GetComponent<PlayerMovement>().enabled);
        Assert.Equal("x 0", Label());
        // Sixty frames, 1 s, later the death ends and the player is back at the spawn.
        Frames(60);
        Assert.False(anim.GetBool("isDead"));
        Assert.True(player.GetComponent<PlayerMovement>().enabled);
        Assert.Equal(-5f, player.transform.position.x);
    }
}
