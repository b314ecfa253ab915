/*
 * Checks the tofu-smashing minigame: tofus spawn and walk along the ground, a zone driven by the
 * left button smashes them, and the zone landing on the monster costs a life. Each test moves an
 * object onto the zone's position and runs a frame so that the overlap is found.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class Minigame1Tests
{
    static ZoneAttackGestion Zone => Object.FindObjectOfType<ZoneAttackGestion>();

    [Fact]
    public void TofusSpawnOneAFrameUpToTheMaximumAtHeightFivePointFive()
    {
        Open("Minigame1");
        Engine.Frame();
        Assert.Single(All<TofuController>());
        // Five more frames still leave only three tofus, so three is the cap.
        Engine.Run(0.1f);
        var tofus = All<TofuController>();
        Assert.Equal(3, tofus.Length);
        // Spawned within 2 of x -2, then walked at most 0.2.
        Assert.All(tofus, t => Assert.InRange(t.transform.position.x, -4, 0.2f));
        Assert.All(tofus, t => Assert.Equal(5.5f, t.transform.position.y));
    }

    [Fact]
    public void ATofuTurnsAroundWhereItsProbeFindsNoGround()
    {
        Open("Minigame1");
        Engine.Run(0.04f);
        var tofu = All<TofuController>()[0].transform;
        tofu.position = new Vector3(5.2f, 5.5f, 0);
        // From x 5.2 the tofu walks right 0.24 in 0.12 s, which is 2 a second. The next 0.08 s
        // brings it back 0.16 to 5.28, so every step there went left, and its probe now leads on
        // the left.
        Engine.Run(0.12f);
        Assert.Equal(5.44f, tofu.position.x, 3);
        Engine.Run(0.08f);
        Assert.Equal(5.28f, tofu.position.x, 3);
        Assert.True(tofu.GetComponent<Move>().groundDetection.position.x < tofu.position.x);
    }

    [Fact]
    public void TheZoneSmashesTofusAndEnoughOfThemWin()
    {
        Open("Minigame1");
        Engine.Run(0.1f);
        var tofu = All<TofuController>()[0];
        tofu.transform.position = Zone.transform.position;
        Engine.Frame();
        // A smashed tofu is destroyed in the same frame, so it compares equal to null, and it
        // leaves a sprite 0.7 below the zone. The next frame restores three tofus.
        Assert.True(tofu == null);
        Assert.Equal(Zone.transform.position + new Vector3(0, -0.7f, 0), Object.FindObjectOfType<SpriteRenderer>().transform.position);
        Assert.Equal((1, "1 / 5"), (Plays("ecrabouillement"), Zone.counter.text));
        Engine.Frame();
        Assert.Equal(3, All<TofuController>().Length);
        for (int kill = 2; kill <= 5; kill++)
        {
            All<TofuController>()[0].transform.position = Zone.transform.position;
            Engine.Frame();
        }
        // Five kills win: levelCount becomes 1 and no life is lost.
        Assert.Equal(("LifeScene", 1, 3), (Scene, Bank.Instance.levelCount, Bank.Instance.life));
    }

    [Fact]
    public void TheZoneTouchingTheMonsterIsALoss()
    {
        Open("Minigame1");
        Engine.Frame();
        All<Move>().Single(m => m.tag == "Monstre").transform.position = Zone.transform.position;
        Engine.Frame();
        Assert.Equal((1, "LifeScene", 2), (Plays("coupAli"), Scene, Bank.Instance.life));
    }

    [Fact]
    public void HoldingTheLeftButtonStrikesAndEachPressIsCounted()
    {
        Open("Minigame1");
        Engine.Frame();
        var hammer = Object.FindObjectOfType<PlayerMarteau>().animator;
        Input.Hold(0, true);
        Engine.Run(0.04f);
        Assert.True(hammer.GetBool("Frapper") && Zone.animator.GetBool("Frapper"));
        Input.Hold(0, false);
        Engine.Frame();
        Assert.False(hammer.GetBool("Frapper") || Zone.animator.GetBool("Frapper"));
        // The hold counted as one press, so this click makes the second.
        Program.Click(0);
        Assert.Equal("Coups: 2", Object.FindObjectOfType<ClickerSystem>().countText.text);
    }
}
