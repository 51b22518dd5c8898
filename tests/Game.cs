using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts scenes as the example does and plays them, one test at a time.</summary>
static class Game
{
    public static readonly string[] Creatures = { "Lion", "Stag", "Carnotaurus", "Pterosaur", "Spinosaurus", "Stegosaurus", "Triceratops" };
    public static readonly StringWriter Log = new StringWriter();

    static Game()
    {
        Scenes.Register();
        Console.SetError(Log);
    }

    public static void Load(int scene)
    {
        Time.timeScale = 1;
        Input.acceleration = Vector3.zero;
        Handheld.activityIndicatorStarted = false;
        Log.GetStringBuilder().Clear();
        SceneManager.Load(scene);
        Play(Scenes.FrameLength);
    }

    /// <summary>Level 1 with only the named creature active and the player standing still.</summary>
    public static GameObject Level(string creature)
    {
        Load(2);
        foreach (var other in Creatures.Where(c => c != creature)) GameObject.Find(other).SetActive(false);
        Player.GetComponent<movement>().enabled = false;
        return GameObject.Find(creature);
    }

    public static GameObject Player => GameObject.Find("Player");

    public static void Play(float seconds) => Scenes.Play(seconds);

    /// <summary>A tap, then the frame that draws what it opened.</summary>
    public static void Tap(float x, float y)
    {
        Engine.Tap(x, y);
        Play(2 * Scenes.FrameLength);
    }

    public static void Escape()
    {
        Engine.PressKey(KeyCode.Escape);
        Play(Scenes.FrameLength);
    }

    public static bool Drawn(string what) => Engine.draws.Any(d => d.what == what);

    /// <summary>A bullet that stands still at the given place for one frame.</summary>
    public static void Bullet(Vector3 at)
    {
        var bullet = Scenes.Bullet(at);
        Play(Scenes.FrameLength);
        UnityEngine.Object.Destroy(bullet);
        Play(Scenes.FrameLength);
    }
}
