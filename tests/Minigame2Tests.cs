/*
 * Checks the line-drawing minigame: balls drop from above, and mouse strokes become lines whose
 * points feed an EdgeCollider2D. The mouth eats balls, and a third eaten ball wins, while losing
 * every ball is a loss. Mouse sets the pointer and runs one frame, so each position is sampled
 * once.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class Minigame2Tests
{
    static WinCondition Mouth => Object.FindObjectOfType<WinCondition>();

    static void Mouse(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Engine.Frame();
    }

    [Fact]
    public void BallsAppearHighAndThreeObstaclesOneInEachThird()
    {
        Open("Minigame2");
        Engine.Run(0.1f);
        var balls = All<tofuBallLineGameController>().Select(b => b.transform.position).ToArray();
        Assert.Equal(3, balls.Length);
        Assert.All(balls, p => Assert.True(p.x >= 2 && p.x <= 5 && p.y == 15));
        var obstacles = All<Collider2D>().Where(c => c.name == "Obstacle(Clone)").Select(c => c.transform).ToArray();
        Assert.Equal(3, obstacles.Length);
        for (int third = 0; third < 3; third++)
        {
            // The span is x 0 to 17.8, so the thirds are 0 to 5.93, 5.93 to 11.87 and 11.87 to
            // 17.8; each obstacle is thin, scaled 0.05 to 0.08 wide.
            Assert.InRange(obstacles[third].position.x, third * 17.8f / 3, (third + 1) * 17.8f / 3);
            Assert.InRange(obstacles[third].localScale.x, 0.05f, 0.08f);
        }
    }

    [Fact]
    public void EachPressStartsALineThatGrowsByPointsFurtherThanATenth()
    {
        Open("Minigame2");
        Engine.Frame();
        Input.Hold(0, true);
        // The press records (1,1) twice, as the first two points. (1.05,1) is only 0.05 away and
        // is skipped, while (2,1) is a unit away and is added.
        Mouse(1, 1);
        Mouse(1.05f, 1);
        Mouse(2, 1);
        Input.Hold(0, false);
        // After the release, the move to (5,5) adds nothing; a new press there starts a second
        // line.
        Mouse(5, 5);
        var line = Object.FindObjectOfType<LineRenderer>();
        Assert.Equal(3, line.positionCount);
        Assert.Equal(new Vector2[] { new(1, 1), new(1, 1), new(2, 1) }, line.GetComponent<EdgeCollider2D>().points);
        Input.Hold(0, true);
        Mouse(5, 5);
        Assert.Equal(2, All<LineRenderer>().Length);
    }

    [Fact]
    public void TheMouthEatsBallsAndTheThirdWinsTenPointsOnce()
    {
        Open("Minigame2");
        Engine.Frame();
        var balls = All<tofuBallLineGameController>();
        balls[0].transform.position = Mouth.transform.position;
        Engine.Frame();
        Assert.True(Mouth.animator.GetBool("Fermer"));
        Assert.True(balls[0] == null);
        Assert.Equal(1, Plays("monsterEater"));
        foreach (var ball in balls.Skip(1))
        {
            ball.transform.position = Mouth.transform.position;
            Engine.Frame();
        }
        // The extra frame shows that the win gives ten points once, not once per frame.
        Engine.Frame();
        Assert.Equal(("LifeScene", 10, 1), (Scene, Bank.Instance.score, Bank.Instance.levelCount));
    }

    [Fact]
    public void NoBallsLeftIsALoss()
    {
        Open("Minigame2");
        Engine.Frame();
        foreach (var ball in All<tofuBallLineGameController>()) Object.Destroy(ball.gameObject);
        Engine.Run(0.04f);
        Assert.Equal(("LifeScene", 2), (Scene, Bank.Instance.life));
    }

    [Fact]
    public void ALineCountsTheMarkersItTouchesAndReddensTheFirst()
    {
        Open("Minigame2");
        Engine.Frame();
        Input.Hold(0, true);
        // The stroke runs from 8 to 10 and back to 5 along y 8. It touches three markers, and only
        // the one at x 8, touched first, turns red.
        Mouse(8, 8);
        Mouse(10, 8);
        Mouse(5, 8);
        Engine.Frame();
        Assert.Equal(3, Object.FindObjectOfType<LineScript>().countPoint);
        var red = All<SpriteRenderer>().Where(s => s.color == Color.red).Select(s => s.transform.position.x);
        Assert.Equal(new[] { 8f }, red);
    }
}
