/*
 * Drives the game through its scene flow the way a player would, using Play's helpers to open
 * scenes, run frames and count playing clips. It then checks the scene name, the on-screen texts,
 * the hearts and the Bank values that result.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class FlowTests
{
    /// <summary>
    /// Reads each heart slot as one character: '+' when the live heart shows, '-' when its dead
    /// counterpart shows instead, and '?' when both or neither show, so a full bar of three reads
    /// '+++'.
    /// </summary>
    static string Hearts()
    {
        var manager = Object.FindObjectOfType<GameManager>();
        return string.Concat(manager.Heart.Select((heart, i) =>
            heart.gameObject.activeSelf == manager.HeartDead[i].gameObject.activeSelf ? "?" : heart.gameObject.activeSelf ? "+" : "-"));
    }

    [Fact]
    public void PlayFromTheMenuShowsTheLifeScreen()
    {
        Scenes.Start();
        Engine.Frame();
        Scenes.Buttons["Play"]();
        Assert.Equal(1, Plays("button"));
        Engine.Frame();
        Engine.Frame();
        var manager = Object.FindObjectOfType<GameManager>();
        Assert.Equal("LifeScene", Scene);
        Assert.Equal(new[] { "Life: 3", "Score: 0", "Level: 0" }, new[] { manager.lifeTxt.text, manager.scoreTxt.text, manager.levelTxt.text });
        Assert.Equal("+++", Hearts());
    }

    [Fact]
    public void TheLifeScreenLeadsToTheLevelsMinigameOrToGameOver()
    {
        Open("LifeScene");
        // With level 3, the 3.1 s wait leads to the transition with only its first panel shown,
        // then to Minigame0; with life 0, the same wait leads to GameOver.
        Bank.Instance.level = 3;
        Engine.Run(3.1f);
        Assert.Equal("Transition", Scene);
        Assert.Equal(new[] { true, false, false }, Object.FindObjectOfType<transitionManager>().paneau.Select(p => p.activeSelf));
        Engine.Run(2);
        Assert.Equal("Minigame0", Scene);

        Open("LifeScene");
        Bank.Instance.life = 0;
        Engine.Run(3.1f);
        Assert.Equal("GameOver", Scene);
    }

    [Fact]
    public void RunningOutOfTimeCostsALifeAndTheTimeShrinksWithSpeed()
    {
        Open("Minigame2");
        Bank.Instance.speedDifficult = 90;
        // At speedDifficult 90 the time limit lies between 17.9 and 18.1 seconds; running out
        // drops life from 3 to 2 and leaves level and levelCount at 1.
        Engine.Run(17.9f);
        Assert.Equal("Minigame2", Scene);
        Engine.Run(0.2f);
        Assert.Equal("LifeScene", Scene);
        Assert.Equal(1, Plays("loseLife"));
        Assert.Equal((2, 1, 1), (Bank.Instance.life, Bank.Instance.level, Bank.Instance.levelCount));
        Engine.Frame();
        Assert.Equal("++-", Hearts());
    }

    [Fact]
    public void AWinRaisesTheLevelOnceAndAfterTheLastWrapsFaster()
    {
        Open("Minigame2");
        Engine.Frame();
        (Bank.Instance.win, Bank.Instance.onPlay) = (true, false);
        Engine.Run(0.1f);
        Assert.Equal(1, Plays("win"));
        Assert.Equal(("LifeScene", 1, 1, 100f), (Scene, Bank.Instance.level, Bank.Instance.levelCount, Bank.Instance.speedDifficult));

        // From level 2 a win wraps level to 0 while levelCount reaches 2 and speedDifficult drops
        // from 100 to 90.
        Bank.Instance.level = 2;
        (Bank.Instance.win, Bank.Instance.onPlay) = (true, false);
        Engine.Frame();
        Assert.Equal((0, 2, 90f), (Bank.Instance.level, Bank.Instance.levelCount, Bank.Instance.speedDifficult));
    }

    [Fact]
    public void GameOverPlaysItsClipOnceThenTheMenuGivesThreeLives()
    {
        Open("GameOver");
        Bank.Instance.life = 0;
        // After 0.2 s the clip plays on exactly one source, not one per frame.
        Engine.Run(0.2f);
        Assert.Equal(1, Plays("gameOver"));
        Scenes.Buttons["Menu"]();
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(("Menu", 3), (Scene, Bank.Instance.life));
        Scenes.Buttons["Quit"]();
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void EachSoundHasItsOwnSourceForTheClipsLength()
    {
        Scenes.Start();
        Engine.Frame();
        var sound = SoundController.InstanceSound;
        sound.PlaySound(sound.swipe);
        sound.PlaySound(sound.swipe);
        // The two swipes overlap on two sources; both still play at 0.48 s and both are gone by
        // 0.52 s, so the clip lasts between those times.
        Engine.Run(0.48f);
        Assert.Equal(2, Plays("swipe"));
        Engine.Run(0.04f);
        Assert.Equal(0, Plays("swipe"));
    }
}
