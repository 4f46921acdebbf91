/*
 * Drives the third level's scripts through scripted frames and key presses and checks what they
 * show, hide, save and log. Each test seeds PlayerPrefs where it matters, builds a scene through
 * one of the builders (Fairy, Intro, Arena or an inline one), then advances frames and asserts on
 * object activity, text, colours and the captured output. Hidden and Icon create the inactive
 * objects the scripts switch on later. Find yields null for an object that is inactive or removed,
 * so several assertions use that to tell whether something is still hidden.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

public class ThirdLevelTests : Run
{
    /// <summary>
    /// Makes the object and deactivates it at once, so scripts that activate it later can be
    /// observed switching it on.
    /// </summary>
    static GameObject Hidden(string name, float x = 0, float y = 0)
    {
        GameObject obj = Make(name, x, y);
        obj.SetActive(false);
        return obj;
    }

    /// <summary>
    /// Builds an inactive object carrying an Animator and an Image; the dialogue tests read the
    /// Image colour to see who is speaking.
    /// </summary>
    static Image Icon(string name)
    {
        GameObject icon = Hidden(name);
        icon.AddComponent<Animator>();
        return icon.AddComponent<Image>();
    }

    // The fairy next to the spawn point, her dialogue and what the trade brings.
    static void Fairy()
    {
        Spawner(1, 0);
        GameObject label = Make("HeartLabel", 0, 0);
        label.AddComponent<LoadHeart2>().scene3Text = label.AddComponent<Text>();
        GameObject fairy = Make("Fairy", 2, 0);
        Box(fairy, 2, 2, true);
        GameObject sign = Make("Sign", 2, 1);
        fairy.AddComponent<Interaction>().interactiveSign = sign;
        var trigger = fairy.AddComponent<DialogueTrigger>();
        GameObject manager = Hidden("TextManager");
        manager.AddComponent<HeartTrigger>();
        var trade = manager.AddComponent<CreateDialogue>();
        var fallback = manager.AddComponent<CreateDialogue2>();
        // Both dialogue components start disabled. The heart count decides which one is seen
        // running: the trade lines with seven hearts, the single fallback line with four.
        trade.enabled = fallback.enabled = false;
        trade.texts = new List<string> { "Fairy: Hello", "You: Hi", "Fairy: Take the blade" };
        fallback.texts = new List<string> { "Fairy: Come back with five hearts" };
        // Both dialogues share one Text, so the fallback test can read the line it shows through
        // the "Story" object.
        trade.storylineText = fallback.storylineText = Make("Story", 0, 0).AddComponent<Text>();
        trade.playerIcon = Icon("PlayerIcon");
        trade.fairyHead = Icon("FairyHead");
        trade.fairyBody = Icon("FairyBody");
        trade.fairyWing = Icon("FairyWing");
        // The fairy's icon is the head object, so the trigger and the trade dialogue refer to the
        // same GameObject.
        trade.fairyIcon = trade.fairyHead.gameObject;
        trade.interactionSign = sign;
        trade.TextBorder = Icon("Border").gameObject;
        trade.Sparkles = Hidden("Sparkles");
        trade.fairySprite = fairy;
        trade.LifeManager = Hidden("LifeManager");
        trade.newAbilityScreen = Hidden("AbilityScreen");
        trade.newAbilityScreen.AddComponent<SkillScreenContinue>().abilityScreen = trade.newAbilityScreen;
        trade.waterBlade = Hidden("WaterBlade");
        trade.bossTrigger = Hidden("BossTrigger");
        trigger.textManager = manager;
        trigger.playerIcon = trade.playerIcon.gameObject;
        trigger.fairyIcon = trade.fairyIcon;
        trigger.borderText = trade.TextBorder.GetComponent<Image>();
    }

    [Fact]
    public void FiveHeartsBuyTheWaterBladeOnce()
    {
        // Seeded before Start so the label already reads "x 7" on the first check.
        PlayerPrefs.SetInt("heart", 7);
        Start(("Scene 3", Fairy));
        Assert.True(Find("Sign").activeSelf);
        Assert.Equal("x 7", Find("HeartLabel").GetComponent<Text>().text);
        Host.Frame();
        // The first X, pressed while the sign is showing, opens the dialogue and freezes movement;
        // each later X advances one line.
        Press(KeyCode.X);
        Assert.False(Player.GetComponent<PlayerMovement>().enabled);
        CreateDialogue dialogue = Find("TextManager").GetComponent<CreateDialogue>();
        Press(KeyCode.X);
        Assert.Equal("Fairy: Hello", dialogue.storylineText.text);
        // The speaker is shown white and the listener black: on a Fairy line the player icon is
        // black and the fairy head white.
        Assert.Equal(Color.black, dialogue.playerIcon.color);
        Assert.Equal(Color.white, dialogue.fairyHead.color);
        Press(KeyCode.X);
        Assert.Equal(Color.white, dialogue.playerIcon.color);
        Assert.Equal(Color.black, dialogue.fairyWing.color);
        // The press after the last line ends the dialogue. The border is hidden and the sparkles
        // play for about 90 frames before the trade lands.
        Press(KeyCode.X);
        Assert.False(dialogue.TextBorder.activeSelf);
        Assert.True(dialogue.Sparkles.activeSelf);
        Frames(90);
        Assert.False(dialogue.Sparkles.activeSelf);
        // Five hearts are spent: 7 becomes 2, and that remainder is stored under
        // "water_blade_heart".
        Assert.Equal("x 2", Find("HeartLabel").GetComponent<Text>().text);
        Assert.Equal(2, PlayerPrefs.GetInt("water_blade_heart"));
        Assert.True(dialogue.newAbilityScreen.activeSelf && dialogue.waterBlade.activeSelf && dialogue.bossTrigger.activeSelf);
        // Movement stays frozen while the ability screen is up. Only the next X closes the screen
        // and gives control back.
        Assert.False(Player.GetComponent<PlayerMovement>().enabled);
        Press(KeyCode.X);
        Assert.False(dialogue.newAbilityScreen.activeSelf);
        Assert.True(Player.GetComponent<PlayerMovement>().enabled);
        // Another X and 90 more frames after the trade must not trade again; exactly one "Saved"
        // in the output proves it happened once.
        Press(KeyCode.X);
        Frames(90);
        Assert.DoesNotContain("Exception", output.ToString());
        Assert.Single(Regex.Matches(output.ToString(), "Saved"));
    }

    [Fact]
    public void FewerHeartsGetTheShortDialogueOnly()
    {
        PlayerPrefs.SetInt("heart", 4);
        Start(("Scene 3", Fairy));
        Host.Frame();
        // Four presses run past the single fallback line. The text still shows it, and neither the
        // hearts nor the blade key change.
        for (int i = 0; i < 4; i++)
        {
            Press(KeyCode.X);
        }
        Assert.Equal("Fairy: Come back with five hearts", Find("Story").GetComponent<Text>().text);
        Frames(90);
        Assert.DoesNotContain("Exception", output.ToString());
        Assert.Equal("x 4", Find("HeartLabel").GetComponent<Text>().text);
        Assert.False(PlayerPrefs.HasKey("water_blade_heart"));
    }

    [Fact]
    public void CWhileWalkingThrowsABladeThatSide()
    {
        Start(("Scene 3", () =>
        {
            Spawner(0, 0);
            var spawner = Make("BladeSpawner", 0, 0).AddComponent<WaterBladeSpawner>();
            // Each side's spawn field and fill-in field point to the same prefab, so the test can
            // tell whether a throw replaced the spawn field.
            spawner.waterBladeRight = spawner.fillInRight = Host.Prefab(Make("BladeRight", 0, 0));
            spawner.waterBladeLeft = spawner.fillInLeft = Host.Prefab(Make("BladeLeft", 0, 0));
        }));
        var blades = Find("BladeSpawner").GetComponent<WaterBladeSpawner>();
        Host.Frame();
        // C with no arrow held throws nothing, so both pairs of fields are still identical.
        Press(KeyCode.C);
        Assert.Same(blades.fillInRight, blades.waterBladeRight);
        Assert.Same(blades.fillInLeft, blades.waterBladeLeft);
        Host.Frame(KeyCode.RightArrow);
        // Holding right while pressing C throws to the right. waterBladeRight then refers to the
        // thrown instance, one unit to the right of the player.
        Host.Frame(KeyCode.RightArrow, KeyCode.C);
        GameObject blade = blades.waterBladeRight;
        Assert.Equal(Player.transform.position.x + 1, blade.transform.position.x);
        Frames(35);
        // Unity's bool conversion is false for a destroyed object. The blade survives 35 frames
        // and is gone on the 36th.
        Assert.True(blade);
        Host.Frame();
        Assert.False(blade);
        Host.Frame(KeyCode.LeftArrow);
        Host.Frame(KeyCode.LeftArrow, KeyCode.C);
        Assert.Equal(Player.transform.position.x - 1, blades.waterBladeLeft.transform.position.x);
    }

    // The way to the boss: the next-scene trigger, then the boss trigger and what it shows.
    static void Intro()
    {
        Spawner(0, 0);
        GameObject next = Make("NextSceneTrigger", 3, 0);
        Box(next, 1, 1, true);
        var nextTrigger = next.AddComponent<NextSceneTrigger>();
        // Entering the next-scene trigger activates these two objects, moves the spawn point to x
        // 10 and removes the trigger itself, as the test asserts.
        nextTrigger.colliderSwitch = Hidden("ColliderSwitch");
        nextTrigger.bossCollider = Hidden("BossCollider");
        nextTrigger.newSpawnPoint = Make("BossSpawnPoint", 10, 0).transform;
        GameObject trigger = Make("BossTrigger", 6, 0);
        Box(trigger, 1, 1, true);
        var boss = trigger.AddComponent<BossTrigger>();
        boss.dangerSign = Hidden("Danger");
        boss.instructions = Hidden("Instructions");
        boss.timertext = Hidden("TimerText").AddComponent<Text>();
        boss.timerManager = Hidden("Timer");
        var timer = boss.timerManager.AddComponent<Timer>();
        timer.timeText = boss.timertext;
        // A one-second countdown keeps the timer part of the test short.
        timer.timerValue = 1;
        boss.bossSpawn = Hidden("Boss");
    }

    [Fact]
    public void TheBossIntroShowsTheWarningThenTheInstructionsThenTheTimer()
    {
        Start(("Scene 3", Intro));
        Host.Frame();
        // The player is teleported onto the next-scene trigger at x 3, then to 5, then onto the
        // boss trigger at x 6, with one frame at each place.
        foreach (float x in new[] { 3f, 5f, 6f })
        {
            Player.transform.position = new Vector3(x, 0, 0);
            Host.Frame();
        }
        Assert.True(Find("ColliderSwitch").activeSelf && Find("BossCollider").activeSelf);
        Assert.Equal(10f, SpawnPlayer.spawnPlayerInstance.spawnPoint.position.x);
        Assert.Null(Find("NextSceneTrigger"));
        Assert.True(Find("Danger").activeSelf);
        Assert.False(Player.activeSelf);
        // The danger sign lasts 180 frames. The instructions then stay up until frame 300 after
        // that, while the player is still hidden.
        Frames(180);
        Assert.Null(Find("Danger"));
        Assert.True(Find("Instructions").activeSelf);
        Frames(299);
        Assert.False(Player.activeSelf);
        Host.Frame();
        Assert.True(Player.activeSelf);
        Assert.Null(Find("Instructions"));
        Assert.Null(Find("BossTrigger"));
        Assert.True(Find("Boss").activeSelf);
        Host.Frame();
        Text time = Find("TimerText").GetComponent<Text>();
        // The timer text counts down from timerValue each frame, and reaching zero writes "Game
        // Over" to the output.
        Assert.Equal("Time: 0.98", time.text);
        Frames(29);
        Assert.Equal("Time: 0.5", time.text);
        Frames(31);
        Assert.Equal("Time: 0", time.text);
        Assert.Contains("Game Over", output.ToString());
    }

    [Fact]
    public void TheBossWalksBetweenItsMarkersTurningItsHead()
    {
        Start(("Scene 3", () =>
        {
            GameObject boss = Make("Boss", 0, 0);
            boss.AddComponent<Rigidbody2D>();
            var walk = boss.AddComponent<BossAutoWalk>();
            walk.currentPositionX = boss.transform;
            walk.bossHead = Make("Head", 0, 0);
            walk.bossHead.AddComponent<SpriteRenderer>();
            walk.switchDestinationPositive = Make("Right", 2, 0).transform;
            walk.switchDestinationNegative = Make("Left", -2, 0).transform;
        }));
        Transform boss = Find("Boss").transform;
        float min = 0, max = 0;
        // The head's flipX must match a leftward velocity on every frame. The positions the body
        // reaches are tracked along the way.
        for (int i = 0; i < 100; i++)
        {
            Host.Frame();
            Assert.Equal(boss.GetComponent<Rigidbody2D>().velocity.x < 0, Find("Head").GetComponent<SpriteRenderer>().flipX);
            // Clamping against the running extreme keeps a running minimum: with min 0 and x at
            // -1.5, Clamp(-1.5, -9, 0) gives -1.5, and a later x of -1 leaves it unchanged.
            min = Mathf.Clamp(boss.position.x, -9, min);
            max = Mathf.Clamp(boss.position.x, max, 9);
        }
        // The boss must reach each marker at ±2 and turn back within 0.2 units past it.
        Assert.InRange(max, 2f, 2.2f);
        Assert.InRange(min, -2.2f, -2f);
    }

    // The arena: the boss lands on its ground; fires, platform and the health bar with revive.
    static void Arena()
    {
        Spawner(0, 0);
        Box(Make("ArenaGround", 20, -1, "Ground"), 10, 1, false);
        GameObject boss = Hidden("Boss", 20, 1);
        // The boss starts above the arena ground and is pushed down, so its landing on the
        // "Ground" object is what the landing script reacts to.
        boss.AddComponent<Rigidbody2D>().velocity = new Vector2(0, -6);
        Box(boss, 1, 1, false);
        var contact = boss.AddComponent<ContactGround>();
        contact.platformRise = Hidden("Platform");
        contact.fireGround = Hidden("FireGround", 5, 0);
        contact.fireTop = Hidden("FireTop", 5, 3);
        foreach (GameObject fire in new[] { contact.fireGround, contact.fireTop })
        {
            fire.AddComponent<FireTouchPlayer>();
            Box(fire, 1, 1, false);
        }
        GameObject health = Make("Health", 0, 0);
        var bar = health.AddComponent<HealthBar>();
        // Health starts at 2 out of 3; the fire test relies on that value being nonzero.
        bar.health = 2;
        bar.maxNumHP = 3;
        bar.fullHeart = new Sprite();
        bar.emptyHeart = new Sprite();
        // There are more heart slots than maxNumHP, so the extra slots are expected to be switched
        // off.
        bar.hearts = new Image[5];
        for (int i = 0; i < 5; i++)
        {
            bar.hearts[i] = Make("Heart" + i, i, 5).AddComponent<Image>();
        }
        var restart = health.AddComponent<RestartScene3>();
        restart.spawnPoint = Make("ReviveSpawn", -3, 0);
        restart.bossTrigger = Hidden("BossTrigger");
        restart.fireTop = contact.fireTop;
        restart.fireGround = contact.fireGround;
        restart.boss = boss;
        restart.timer = Make("Timer", 0, 0);
        restart.bossSpawnPoint = Make("BossSpawn", 25, 0);
        restart.platformRise = contact.platformRise;
    }

    [Fact]
    public void TheBossLandingRaisesThePlatformAndLightsTheFires()
    {
        Start(("Scene 3", Arena));
        Host.Frame();
        // The speed is set to a non-default value, so the check after landing shows the landing
        // reset it to 3.5.
        Player.GetComponent<PlayerMovement>().moveSpeed = 15.5f;
        Find("Health").GetComponent<RestartScene3>().boss.SetActive(true);
        // The platform is still hidden after nine frames and appears on the tenth. The two fires
        // follow 120 frames later.
        Frames(9);
        Assert.Null(Find("Platform"));
        Host.Frame();
        Assert.True(Find("Platform").activeSelf);
        Assert.Equal(3.5f, Player.GetComponent<PlayerMovement>().moveSpeed);
        Assert.True(Player.GetComponent<PlayerMovement>().enabled);
        Frames(119);
        Assert.Null(Find("FireGround"));
        Host.Frame();
        Assert.True(Find("FireGround").activeSelf && Find("FireTop").activeSelf);
    }

    [Fact]
    public void TheHealthBarShowsFullEmptyAndNoHearts()
    {
        Start(("Scene 3", Arena));
        HealthBar bar = HealthBar.hpbarInstance;
        // A value above maxNumHP is clamped: 9 becomes 3 on the next frame.
        bar.health = 9;
        Host.Frame();
        Assert.Equal(3, bar.health);
        bar.health = 2;
        Host.Frame();
        // With health 2, slots 0 and 1 show the full sprite and slots 2 and 3 the empty one.
        Assert.Equal(new[] { bar.fullHeart, bar.fullHeart, bar.emptyHeart, bar.emptyHeart }, System.Array.ConvertAll(bar.hearts[..4], h => h.sprite));
        // Only slots below maxNumHP (3) keep their Image enabled. Slot 4 is disabled, but its
        // object stays active.
        Assert.Equal(new[] { true, true, true, false, false }, System.Array.ConvertAll(bar.hearts, h => h.enabled));
        Assert.True(bar.hearts[4].gameObject.activeSelf);
    }

    [Fact]
    public void FireRevivesOnlyWhenHealthWasAlreadyGone()
    {
        Start(("Scene 3", Arena));
        RestartScene3 restart = RestartScene3.restartscene3Instance;
        restart.fireGround.SetActive(true);
        restart.boss.SetActive(true);
        Player.transform.position = new Vector3(5, 0, 0);
        // The first touch of the fire takes the health from 2 to 0 without death.
        Host.Frame();
        Assert.Equal(0, HealthBar.hpbarInstance.health);
        Assert.DoesNotContain("Dead", output.ToString());
        // The player steps out of the 1x1 fire and back in, so a second contact happens while
        // health is already 0, and that one kills.
        Player.transform.position = new Vector3(0, 0, 0);
        Host.Frame();
        Player.transform.position = new Vector3(5, 0, 0);
        Host.Frame();
        Assert.Contains("Dead", output.ToString());
        // On revival the player goes to the revive spawn at x -3. The boss trigger is shown again,
        // the fights objects are hidden, and the boss is moved back to its spawn at x 25.
        Assert.Equal(-3f, Player.transform.position.x);
        Assert.True(restart.bossTrigger.activeSelf);
        Assert.False(restart.fireGround.activeSelf || restart.fireTop.activeSelf || restart.boss.activeSelf);
        Assert.False(restart.timer.activeSelf || restart.platformRise.activeSelf);
        Assert.Equal(25f, restart.boss.transform.position.x);
    }
}
