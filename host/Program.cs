// The start: opens the menu, then turns each typed line into mouse input or a button click, runs frames and prints
// what a player would see. Debug.Log and sounds print as they happen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const string Usage = "commands: click B | press B | release B (B: 0 left, 1 right) | move X Y | wait S | button NAME";

    public static void Main()
    {
        Console.WriteLine(Usage);
        Scenes.Start();
        Engine.Frame();
        Show();
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
        {
            var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();
            float Number(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
            var scene = SceneManager.GetActiveScene().name;
            switch (word[0])
            {
                case "click":
                    Click((int)Number(1));
                    break;
                case "press" or "release":
                    Input.Hold((int)Number(1), word[0] == "press");
                    Engine.Frame();
                    break;
                case "move":
                    Input.mousePosition = new Vector3(Number(1), Number(2), 0);
                    Engine.Frame();
                    break;
                case "wait":
                    Engine.Run(Number(1));
                    break;
                case "button" when Scenes.Buttons.TryGetValue(word[1], out var click):
                    click();
                    Engine.Frame();
                    break;
                default:
                    Console.WriteLine(Usage);
                    continue;
            }
            // A scene loaded at the end of the last frame is shown once its objects have started.
            if (scene != SceneManager.GetActiveScene().name) Engine.Frame();
            Show();
        }
    }

    /// <summary>Presses and releases a mouse button, a frame each.</summary>
    public static void Click(int button)
    {
        Input.Hold(button, true);
        Engine.Frame();
        Input.Hold(button, false);
        Engine.Frame();
    }

    /// <summary>The scene, its shown texts and images, then each shown box with where it is.</summary>
    static void Show()
    {
        var shown = Object.FindObjectsOfType(typeof(Component)).Cast<Component>().ToList();
        var texts = shown.OfType<Text>().Select(t => t.text).Concat(shown.OfType<Image>().Select(i => i.name));
        Console.WriteLine($"== {SceneManager.GetActiveScene().name} | {string.Join(" | ", texts)}");
        if (Scenes.Buttons.Count > 0) Console.WriteLine("   buttons: " + string.Join(", ", Scenes.Buttons.Keys));
        var boxes = shown.Where(c => c is Collider or Collider2D or SpriteRenderer).Select(c => c.gameObject).Distinct().Select(o =>
        {
            var p = o.transform.position;
            var line = o.GetComponent<LineRenderer>();
            var red = o.GetComponent<SpriteRenderer>()?.color == Color.red ? " red" : "";
            var points = line ? $" {line.positionCount} points, {o.GetComponent<LineScript>().countPoint} dots" : "";
            return $"{o.name} ({p.x:0.#}, {p.y:0.#}){red}{points}";
        });
        if (boxes.Any()) Console.WriteLine("   " + string.Join("  ", boxes));
    }
}
