// The start plays the engine's part: it builds each scene's objects with the game's components and their inspector
// values, in code (there are no scene files).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.UI;

/// <summary>
/// Holds the builder for each scene and the buttons the host can press. Program calls Start, then
/// drives the frames itself.
/// </summary>
public static class Scenes
{
    /// <summary>The current scene's buttons, by name, and what a click on each does.</summary>
    public static readonly Dictionary<string, Action> Buttons = new();

    /// <summary>Resets the engine and opens the menu, where the game starts.</summary>
    public static void Start()
    {
        Engine.Reset();
        // Each builder is wrapped so that Buttons is emptied first. Engine.Load runs it after
        // killing the objects not kept, so an old scene's buttons never outlive its objects.
        // Loading a name with no builder throws KeyNotFoundException.
        foreach (var (name, build) in Builders) Engine.Scenes[name] = () => { Buttons.Clear(); build(); };
        // The menu is built at once, but its components get Awake and Start only at the first
        // Engine.Frame. So every field the builders set is in place before those run.
        Engine.Load("Menu");
    }

    static readonly Dictionary<string, Action> Builders = new()
    {
        ["Menu"] = () =>
        {
            Make("Bank").AddComponent<Bank>().nbLevel = 2;
            var sound = Make("SoundController").AddComponent<SoundController>();
            // Every public AudioClip field of SoundController gets a 0.5-second placeholder named
            // after the field. A field named X plays as "[sound] X", and a new public clip field
            // is filled with no change here.
            foreach (var clip in typeof(SoundController).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
                clip.SetValue(sound, new AudioClip(clip.Name, 0.5f));
            Make("ResetLife").AddComponent<ResetLife>();
            Buttons["Play"] = () =>
            {
                // Both lookups happen at click time and take the oldest live object of that type.
                // With none, the call on null throws NullReferenceException.
                Object.FindObjectOfType<SoundController>().ButtonSound();
                Object.FindObjectOfType<Bank>().MenuPlayGame();
            };
            Buttons["Quit"] = () => Object.FindObjectOfType<Bank>().QuitGame();
        },
        ["LifeScene"] = () =>
        {
            // LifeScene has a 3-second limit. Show lists images by object name, so while active it
            // prints Heart three times and HeartDead three times.
            var manager = Minigame(3);
            manager.lifeTxt = Label("Life");
            manager.scoreTxt = Label("Score");
            manager.levelTxt = Label("Level");
            manager.Heart = Images("Heart");
            manager.HeartDead = Images("HeartDead");
        },
        ["Transition"] = () =>
        {
            var transition = Make("Transition").AddComponent<transitionManager>();
            transition.time = 2;
            // Select's index numbers the panels, so paneau[0] is Panel0 with the Minigame 0 text,
            // up to paneau[2].
            transition.paneau = new[] { "Minigame 0: run down the lanes to the goal", "Minigame 1: smash the tofus",
                "Minigame 2: draw the way to the mouth" }.Select((line, level) =>
            {
                var panel = Make("Panel" + level);
                Label(line, panel.transform);
                // An inactive panel hides its label child too: Live skips objects not active in
                // hierarchy, so neither Update nor Show reaches it until the panel is switched on.
                panel.SetActive(false);
                return panel;
            }).ToArray();
        },
        ["GameOver"] = () =>
        {
            Make("Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
            Label("Game over");
            Buttons["Menu"] = () => Object.FindObjectOfType<Bank>().GameOverPlayGame();
            Buttons["Quit"] = () => Object.FindObjectOfType<Bank>().QuitGame();
        },
        ["Minigame0"] = () =>
        {
            Minigame(10);
            var monster = Make("Monster").AddComponent<MonsterController>();
            monster.speed = 5;
            // One waypoint per lane at x 0 in Lanes order, so waypoints[0] is at y -3 and
            // waypoints[2] at y 3.
            monster.waypoints = Lanes.Select(y => Make("Waypoint", 0, y).transform).ToArray();
            // Monster, rock and goal use the 3D Collider. The engine pairs only colliders of the
            // same kind, so these meet one another through OnTriggerEnter and never get the 2D
            // messages.
            monster.gameObject.AddComponent<Collider>();
            var rock = Make("Rock");
            rock.AddComponent<RockMover>().speed = 1;
            rock.AddComponent<Collider>();
            // The rock is a template: while inactive it neither updates nor collides, and
            // Instantiate switches each copy on.
            rock.SetActive(false);
            var spawner = Make("Spawner").AddComponent<SpawnerScript>();
            spawner.distance = 4;
            spawner.obstacles = new[] { rock };
            // Spawn points are children of the spawner, one at each lane height, so they move with
            // it.
            foreach (var y in Lanes) Make("SpawnPoint", 0, y, spawner.transform);
            var goal = Make("Goal", 20);
            goal.tag = "Goal";
            goal.AddComponent<Collider>().size = new Vector3(1, 9, 1);
        },
        ["Minigame1"] = () =>
        {
            Minigame(15);
            Make("Platform", 0, 4.5f).AddComponent<Collider2D>().size = new Vector2(12, 1);
            var tofu = Walker("Tofu", 0, 2);
            tofu.tag = "tofuBall";
            tofu.AddComponent<TofuController>();
            // The tofu is an inactive template for SpawnManager, and Copy carries its tag into
            // every copy.
            tofu.SetActive(false);
            var spawn = Make("SpawnManager", -2, 7).AddComponent<SpawnManager>();
            (spawn.Tofu, spawn.NbMaxTofu, spawn.divergenceNb) = (tofu, 3, 2);
            Make("SpawnPoint", -2, 7, spawn.transform);
            Walker("Monstre", -5, 1).tag = "Monstre";
            var hammer = Make("Hammer", 4, 7).AddComponent<Animator>();
            // PlayerMarteau and the zone's ZoneAttackGestion share this one Animator.
            hammer.gameObject.AddComponent<PlayerMarteau>().animator = hammer;
            var splat = Make("sang");
            splat.AddComponent<SpriteRenderer>().color = Color.red;
            splat.SetActive(false);
            // The zone sits at world (4, 5.5) under the hammer at (4, 7), so it is stored as local
            // (0, -1.5) and follows the hammer.
            var zone = Make("Zone", 4, 5.5f, hammer.transform);
            zone.AddComponent<Collider2D>();
            // The counter label starts at "0 / 5" to match tofuForKill of 5.
            var attack = zone.AddComponent<ZoneAttackGestion>();
            (attack.animator, attack.tofuForKill, attack.counter, attack.sang) = (hammer, 5, Label("0 / 5"), splat);
            Make("Clicker").AddComponent<ClickerSystem>().countText = Label("Coups: 0");
        },
        ["Minigame2"] = () =>
        {
            Minigame(20);
            var obstacle = Make("Obstacle");
            obstacle.AddComponent<Collider2D>().size = new Vector2(20, 20);
            obstacle.SetActive(false);
            var ball = Make("TofuBall");
            ball.tag = "tofuBall";
            ball.AddComponent<tofuBallLineGameController>();
            ball.AddComponent<Collider2D>();
            ball.SetActive(false);
            var generator = Make("CubeGenerator").AddComponent<CubeGenerator>();
            (generator.obstacle, generator.tofuBall, generator.numberOfTofuBall) = (obstacle, ball, 3);
            var line = Make("Line");
            line.AddComponent<LineRenderer>();
            line.AddComponent<EdgeCollider2D>();
            // The dots are not children of the line, so they stay active while the line template
            // is not. Instantiate remaps only references inside the copied hierarchy, so every
            // copy of the line points at these same three dots at x 6, 8 and 10, y 8.
            line.AddComponent<LineScript>().Points = new[] { 6f, 8, 10 }.Select(x =>
            {
                var dot = Make("Dot", x, 8);
                dot.tag = "Pointillé";
                dot.AddComponent<SpriteRenderer>();
                dot.AddComponent<Collider2D>().size = new Vector2(0.5f, 0.5f);
                return dot;
            }).ToArray();
            line.SetActive(false);
            var trail = Make("SwipeTrail").AddComponent<SwipeTrail>();
            (trail.linePrefab, trail.fingerPositions) = (line, new List<Vector2>());
            var mouth = Make("Mouth", 15, 1).AddComponent<WinCondition>();
            mouth.gameObject.AddComponent<Collider2D>().size = new Vector2(2, 2);
            mouth.animator = mouth.gameObject.AddComponent<Animator>();
        },
    };

    /// <summary>The lane heights of Minigame0, bottom to top.</summary>
    static readonly float[] Lanes = { -3, 0, 3 };

    static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
    {
        // The parent is set before the position, so x and y are world coordinates even under a
        // parent; the position setter turns them into local ones.
        var made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    /// <summary>A camera, and a GameManager with the scene's time limit.</summary>
    static GameManager Minigame(int seconds)
    {
        // Every minigame, and LifeScene, gets a camera at z -10 and a GameManager whose
        // timeSecondsMax is the limit in seconds: 3, 10, 15 or 20.
        Make("Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        var manager = Make("GameManager").AddComponent<GameManager>();
        manager.timeSecondsMax = seconds;
        return manager;
    }

    static Text Label(string text, Transform parent = null)
    {
        // Labels all sit at the origin. Show prints each active Text's text, so the label content
        // is what the player reads.
        var label = Make("Text", 0, 0, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image[] Images(string name) => Enumerable.Range(0, 3).Select(_ => Make(name).AddComponent<Image>()).ToArray();

    /// <summary>A box walking along the platform, with its ground probe ahead of it and below.</summary>
    static GameObject Walker(string name, float x, float speed)
    {
        var walker = Make(name, x, 5.5f);
        walker.AddComponent<Collider2D>();
        // The probe is a child 0.6 to the right and 0.5 below. Tofu at x 0 gets it at (0.6, 5),
        // between the walker at y 5.5 and the platform at 4.5.
        var move = walker.AddComponent<Move>();
        (move.speed, move.distance, move.groundDetection) = (speed, 1, Make("GroundDetection", x + 0.6f, 5, walker.transform).transform);
        return walker;
    }
}
