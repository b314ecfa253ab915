/*
 * Checks the lane-dodging minigame: button releases move the monster between lanes at y 3, 0 and
 * -3, speedDifficult sets how fast the monster and the rocks move, a spawner keeps rocks coming,
 * and touching a rock or reaching the goal ends the round.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class Minigame0Tests
{
    static MonsterController Monster => Object.FindObjectOfType<MonsterController>();

    [Fact]
    public void ReleasingAButtonChangesLaneButNeverPastAnEnd()
    {
        Open("Minigame0");
        Engine.Frame();
        // Click 0 moves up a lane and click 1 down, so from 0 the monster goes 3, 3, 0, -3, -3;
        // each of the five releases plays a swipe, even when it stays put.
        Program.Click(0);
        Assert.Equal(3, Monster.transform.position.y);
        Program.Click(0);
        Assert.Equal(3, Monster.transform.position.y);
        Program.Click(1);
        Program.Click(1);
        Program.Click(1);
        Assert.Equal(-3, Monster.transform.position.y);
        Assert.Equal(5, Plays("swipe"));
    }

    [Fact]
    public void SpeedsFollowSpeedDifficult()
    {
        Open("Minigame0");
        Bank.Instance.speedDifficult = 90;
        Engine.Run(0.04f);
        var rock = All<RockMover>()[0];
        var (monsterX, rockX) = (Monster.transform.position.x, rock.transform.position.x);
        Engine.Frame();
        // Both steps imply a 0.02 s frame: 5.5 × 0.02 = 0.11 forward for the monster, and 1.1 ×
        // 0.02 = 0.022 back for the rock.
        Assert.Equal((5.5f, 1.1f), (Monster.speed, rock.speed));
        Assert.Equal(monsterX + 0.11f, Monster.transform.position.x, 4);
        Assert.Equal(rockX - 0.022f, rock.transform.position.x, 4);
    }

    [Fact]
    public void TheSpawnerFillsTheTrackThenSpawnsAtEachDistance()
    {
        Open("Minigame0");
        Engine.Frame();
        Assert.Equal(new[] { 12f, 18, 24 }, All<RockMover>().Select(r => r.transform.position.x));
        Assert.All(All<RockMover>(), r => Assert.Contains(r.transform.position.y, new[] { -3f, 0, 3 }));
        Assert.Equal(20, Object.FindObjectOfType<SpawnerScript>().transform.position.x);
        // A fourth rock appears between 0.76 and 0.86 s, at the spawner's x of 20 less at most 0.1
        // of travel.
        Engine.Run(0.76f);
        Assert.Equal(3, All<RockMover>().Length);
        Engine.Run(0.1f);
        Assert.Equal(4, All<RockMover>().Length);
        Assert.InRange(All<RockMover>().Last().transform.position.x, 19.9f, 20);
        Engine.Run(0.8f);
        Assert.Equal(5, All<RockMover>().Length);
    }

    [Fact]
    public void ARockIsALossAndTheGoalAWinWorthFive()
    {
        Open("Minigame0");
        Engine.Frame();
        All<RockMover>()[0].transform.position = Monster.transform.position;
        Engine.Frame();
        Assert.Equal(("LifeScene", 2, 0), (Scene, Bank.Instance.life, Bank.Instance.score));

        Open("Minigame0");
        Engine.Frame();
        // At x 19.5 the round ends with five points and no life lost.
        Monster.transform.position = new Vector3(19.5f, 0, 0);
        Engine.Frame();
        Assert.Equal(("LifeScene", 3, 5), (Scene, Bank.Instance.life, Bank.Instance.score));
    }
}
