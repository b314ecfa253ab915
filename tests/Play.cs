using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the engine stand-in's static world: one at a time, each starting from a reset.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does and reads what a player would see.</summary>
static class Play
{
    public static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>Starts at the menu and loads the scene as the game does; its objects start with the next frame.</summary>
    public static void Open(string scene)
    {
        Scenes.Start();
        Engine.Frame();
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    public static T[] All<T>() where T : Object => (T[])Object.FindObjectsOfType(typeof(T));

    /// <summary>How many of the sources now playing play this clip.</summary>
    public static int Plays(string clip) => SoundController.InstanceSound.GetComponentsInChildren<AudioSource>().Count(s => s.clip.name == clip);
}
