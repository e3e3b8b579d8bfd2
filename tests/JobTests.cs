/*
 * Plays each job of the game through the example's commands and checks what the console shows.
 * Each test gets a fresh instance, whose constructor resets the static state an earlier test
 * leaves behind, points the console at a StringWriter and builds the Menu level. Do clears that
 * writer, runs commands through Program.Run and returns only what they printed; Shows then checks
 * that each expected line appears somewhere in it. RunTo steps frames by hand until the hero
 * reaches a given depth, so tests can reach an enemy without counting frames.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job of the game, played through the example's levels and commands.</summary>
public class JobTests
{
    readonly StringWriter log = new StringWriter();

    public JobTests()
    {
        // What a fresh start of the program would have.
        PlayerPrefs.DeleteAll();
        // Pausing sets the time scale to 0, which would freeze every frame of a later test.
        Time.timeScale = 1;
        Application.ended = false;
        // Static flags outlive the test that set them.
        GestureDetection.jumping = GestureDetection.hitting = false;
        // Everything that Engine, the scripts and the stubs print lands in this writer.
        System.Console.SetOut(log);
        Program.Start();
    }

    /// <summary>
    /// The hero is looked up by name on each use, since each load replaces every object; on the
    /// Menu level there is no Hero, and this throws.
    /// </summary>
    static Transform Hero => GameObject.Find("Hero").transform;

    /// <summary>Runs the commands and returns what they printed.</summary>
    string Do(params string[] commands)
    {
        // The state line that Program.Run returns is dropped, so the text holds only what the
        // engine and the scripts wrote.
        log.GetStringBuilder().Clear();
        foreach (var c in commands) Program.Run(c);
        return log.ToString();
    }

    static void Shows(string printed, params string[] lines)
    {
        // Each expected line is matched as a substring, so order and extra output don't matter.
        foreach (var line in lines) Assert.Contains(line, printed);
    }

    /// <summary>Opens Game from the menu's Title and taps to start a run.</summary>
    string StartRun() => Do("tap 400 400", "wait 0.1", "tap 400 400");

    /// <summary>Lets the hero run on until it reaches z, as a player waits for an enemy to come near.</summary>
    string RunTo(float z)
    {
        // The check on playing ends the loop when the run stops before z, as when an enemy ends
        // it.
        log.GetStringBuilder().Clear();
        while (Hero.position.z < z && PONMenu.playing) Program.Frame();
        return log.ToString();
    }

    /// <summary>
    /// Each swipe is 200 or 400 pixels long, well past the 50-pixel threshold checked below; Up
    /// ends at the higher y.
    /// </summary>
    const string Up = "swipe 400 200 400 400", Down = "swipe 400 400 400 200", Right = "swipe 200 300 600 300", Left = "swipe 600 300 200 300";

    [Fact]
    public void MenuShowsTheBestScoreAndItsButtonsWork()
    {
        PlayerPrefs.SetInt("Lion_Score", 42);
        // One frame runs the menu's Start, and the stored best of 42 shows in both texts.
        Shows(Do("wait 0.1"), "Best: text 42", "HighScore: text 42", "Volume: text Sound : ON");
        Assert.Contains("Volume: text Sound : OFF", Do("tap 400 200"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Contains("Volume: text Sound : ON", Do("tap 400 200"));
        Assert.Equal(1, AudioListener.volume);
        // Sound turned off, then the program started again: the menu applies the stored key.
        Do("tap 400 200");
        // Volume is set back to 1 and Menu is rebuilt, as at a new start, so only the stored key
        // can turn the sound off again.
        AudioListener.volume = 1;
        Engine.Load("Menu");
        Assert.Contains("Volume: text Sound : OFF", Do("wait 0.1"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Contains("Volume: text Sound : ON", Do("tap 400 200"));
        Assert.Equal(1, AudioListener.volume);
        Assert.Contains("open URL market://details?id=com.example.games.runner", Do("tap 250 100"));
        // Play goes through the empty loading level one frame before Game, while Title opens Game
        // directly.
        Assert.Contains("level loading\nlevel Game", Do("tap 400 300", "wait 0.1"));
        Engine.Load("Menu");
        Assert.Contains("level Game", Do("tap 400 400"));
        Engine.Load("Menu");
        Do("tap 550 100");
        Assert.True(Application.ended);
    }

    [Fact]
    public void ATapOnTheHomeScreenStartsARun()
    {
        PlayerPrefs.SetInt("Lion_Score", 7);
        var home = Do("tap 400 400", "wait 0.1");
        Assert.True(PONMenu.home);
        Shows(home, "Best: text 7", "Pause: hidden", "Score: GUIText hidden");
        Assert.DoesNotContain("Tap: GUIText hidden", home);
        var run = Do("tap 400 400", "wait 1");
        Assert.True(PONMenu.playing);
        Shows(run, "Pause: shown", "Score: GUIText shown", "Coins: GUIText shown", "Tap: GUIText hidden", "Best: GUIText hidden");
        // At 21 a second over 62 frames (the tap's two plus 60 waits, all moving, since the run
        // starts in the Began frame), z = -10 + 21.7 = 11.7, and the score truncates 21.7 to 21.
        Assert.Equal(-10 + 21 * 62 / 60f, Hero.position.z, 2);
        Assert.Equal(21, UpdaterScript.score);
    }

    [Fact]
    public void SwipesJumpAttackAndChangeLane()
    {
        StartRun();
        var z = Hero.position.z;
        var jump = Do(Up);
        Shows(jump, "Lion_Run: animation jump", "Hero: sound jump (1)");
        Assert.Single(jump.Split('\n'), l => l == "Hero: sound angry (0.2)");
        Do("wait 0.2");
        Assert.False(GestureDetection.jumping);
        Assert.InRange(Hero.position.z - z, 6.35 + 0.7, 6.35 + 1.1);
        Assert.Contains("Hero: sound jump (1)", Do(Up, "wait 0.2"));

        // The next test shows no attack at z -3 or less, so the hero runs past that first.
        RunTo(-2);
        Shows(Do(Down), "Hero: sound sword (1)", "Lion_Run: animation attack 4", "Arm: Renderer shown");
        Assert.True(GestureDetection.hitting);
        Do("wait 0.2");
        Assert.False(GestureDetection.hitting);

        Do(Right, "wait 0.1");
        Assert.Equal(3.5f, Hero.position.x);
        Do(Left, "wait 0.1");
        Assert.Equal(0, Hero.position.x);
        Hero.GetComponent<GestureDetection>().goIdle();
        Assert.Contains("Lion_Run: animation Idle", log.ToString());
    }

    [Fact]
    public void SwipesUnder50PixelsDoNothingAndLanesStopAtTheOuterOnes()
    {
        StartRun();
        // The tap and the 30-pixel swipe both stay under 50 pixels.
        Assert.DoesNotContain("sound", Do("tap 400 300", "swipe 400 300 400 330"));
        Assert.Equal(0, Hero.position.x);
        // The second Right finds the hero already in the outer lane at 3.5.
        Do(Right, "wait 0.1", Right, "wait 0.1");
        Assert.Equal(3.5f, Hero.position.x);
        Do(Left, "wait 0.1", Left, "wait 0.1", Left, "wait 0.1");
        Assert.Equal(-3.5f, Hero.position.x);
    }

    [Fact]
    public void NoAttackAtZMinusThreeOrLess()
    {
        StartRun();
        Assert.DoesNotContain("sword", Do(Down));
        Assert.False(GestureDetection.hitting);
    }

    [Fact]
    public void TheLionAttacksAndDiesToAnAttackThenStaysHarmless()
    {
        Assert.Single(StartRun().Split('\n'), l => l == "Lion: sound paw (1)");
        // Running to 16 passes z 14.5, where the hero's box first touches the attack zone.
        Shows(RunTo(16), "Lion: animation Attack", "AttackZone: Collider hidden");
        RunTo(36);
        Shows(Do(Down, "wait 0.5"), "Lion: sound lion death (1)", "Lion: animation Howl");
        Assert.Equal("(-2, 0, 47)", GameObject.Find("LionContainer").transform.position.ToString());
        Hero.position = GameObject.Find("Lion").transform.position;
        Assert.DoesNotContain("kick", Do("wait 0.1"));
        Assert.True(PONMenu.playing);
    }

    [Fact]
    public void TouchingTheLionWithoutAnAttackEndsTheRun()
    {
        StartRun();
        // The lion's box touches the hero's while |z - 40| < 1.5, so running to 40 meets it.
        Shows(RunTo(40), "Lion: sound kick (1)", "Lion: sound tic (1)", "Lion_Run: animation death");
        Assert.False(PONMenu.playing);
    }

    [Fact]
    public void AKilledWarriorLeavesTheNextOneDeadly()
    {
        StartRun();
        RunTo(36);
        Do(Down);
        RunTo(76);
        Shows(Do(Down, "wait 0.5"), "Warrior: sound monster cry (1)", "Warrior: animation Die02");
        Assert.Equal("(-3, 0, 95)", GameObject.Find("WarriorContainer").transform.position.ToString());
        Shows(RunTo(120), "Warrior2: sound kick (1)", "Warrior2: sound man (1)", "Warrior2: Collider hidden", "Warrior2: animation idle");
        Assert.False(PONMenu.playing);
        Assert.Equal(0, UpdaterScript.carSpeed);
    }

    [Fact]
    public void GameOverSavesTheScoreAndItsButtonsWork()
    {
        PlayerPrefs.SetInt("Lion_Score", 5);
        StartRun();
        Shows(RunTo(40) + Do("wait 0.1"), "Pause: hidden", "Score: GUIText hidden", "Home: shown", "Play: shown", "FinalScore: shown", "NewBest: shown");
        var score = UpdaterScript.score;
        Assert.Equal(score, PlayerPrefs.GetInt("This_Score"));
        Assert.Equal(score, PlayerPrefs.GetInt("Lion_Score"));
        // Play on game over reloads Game through the loading level, and the home screen then shows
        // the saved score.
        Shows(Do("tap 300 200", "wait 0.1"), "level loading\nlevel Game", $"FinalScore: text {score}");
        Assert.True(PONMenu.home);
        Do("tap 400 400");
        RunTo(40);
        // Home loads Menu, whose Best text shows the new best.
        Assert.Contains($"level Menu\nBest: text {score}", Do("tap 500 200", "wait 0.1"));
    }

    [Fact]
    public void TheNewBestTitleShowsOnlyWhenTheRunBeatsTheBest()
    {
        // A run that ends at the lion, near z 38.5, scores about 48, far short of 1000.
        PlayerPrefs.SetInt("Lion_Score", 1000);
        StartRun();
        var over = RunTo(40) + Do("wait 0.1");
        Assert.Contains("FinalScore: shown", over);
        Assert.DoesNotContain("NewBest: shown", over);
        Assert.Equal(1000, PlayerPrefs.GetInt("Lion_Score"));
    }

    [Fact]
    public void BackEndsTheRunWithAnAdAndQuitsFromTheHomeScreen()
    {
        StartRun();
        Assert.Contains("callad: an ad shows now", Do("back"));
        Assert.False(PONMenu.playing);
        Assert.Contains("level Game", Do("wait 0.1"));
        Assert.True(PONMenu.home);
        Assert.False(Application.ended);
        Assert.Contains("quit", Do("back"));
        Assert.True(Application.ended);
    }

    [Fact]
    public void BackOnGameOverReturnsHomeWithoutQuitting()
    {
        StartRun();
        RunTo(40);
        Assert.Contains("callad: an ad shows now", Do("back", "wait 0.1"));
        Assert.True(PONMenu.home);
        Assert.False(Application.ended);
    }

    [Fact]
    public void PauseStopsTimeUntilTheNextTap()
    {
        StartRun();
        // A tap on the Pause button sets the time scale to 0, so frames then pass with no
        // movement.
        Assert.Contains("Pause: text Resume", Do("tap 750 450"));
        Assert.Equal(0, Time.timeScale);
        var z = Hero.position.z;
        Do("wait 0.5");
        Assert.Equal(z, Hero.position.z);
        Assert.Contains("Pause: text Pause", Do("tap 750 450", "wait 0.1"));
        Assert.True(Hero.position.z > z);
        // Back while paused still leaves the time scale at 1 once the level has reloaded.
        Do("tap 750 450", "back", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SceneryMovesFadesWalksAndFarObjectsGo()
    {
        Do("wait 1");
        // The menu's runner moves at 21 a second: 60 frames from z 0 give 21.
        Assert.Equal(21, GameObject.Find("Runner").transform.position.z, 2);
        // Waiting 61 seconds runs 3660 frames.
        Shows(Do("tap 400 400", "wait 61"), "Water: colour (1, 1, 1, 0.5)", "Character: animation Walk", "Far: destroyed");
        Assert.Null(GameObject.Find("Far"));
        Assert.NotNull(GameObject.Find("Rock"));
    }
}
