using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh start of the game would: saved data cleared, the game's static
/// fields at their first values, the scene loaded anew; it then plays through the host's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected Scene Scene;
    static readonly Dictionary<FieldInfo, object> FirstValues = new Dictionary<FieldInfo, object>();

    static GameTest()
    {
        foreach (var type in typeof(CharacterMovement).Assembly.GetTypes())
        {
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) FirstValues[f] = f.GetValue(null);
        }
    }

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        foreach (var pair in FirstValues) pair.Key.SetValue(null, pair.Value);
    }

    /// <summary>No script threw along the way.</summary>
    public void Dispose()
    {
        Assert.Empty(Engine.Errors);
    }

    protected void Load()
    {
        Scene = Program.Scene = Scene.Load();
    }

    /// <summary>Loads the scene, taps and waits until the player runs.</summary>
    protected void StartRun()
    {
        Load();
        Do("tap", "wait 4");
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Program.Command(command);
    }

    /// <summary>What a command printed.</summary>
    protected static string Output(params string[] commands)
    {
        var old = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { Do(commands); }
        finally { Console.SetOut(old); }
        return output.ToString();
    }

    protected static GameObject Player { get { return respawnController.Player; } }
    protected static CharacterMovement Move { get { return Player.GetComponent<CharacterMovement>(); } }

    protected static T Find<T>(string name) where T : Component
    {
        return Engine.SceneObjects.Where(g => g.name == name).Select(g => g.GetComponent<T>()).First(c => c != null);
    }

    protected static GameObject[] Named(string prefix)
    {
        return Engine.SceneObjects.Where(g => g.name.StartsWith(prefix)).ToArray();
    }

    /// <summary>Swipes into a lane that the next obstacle ahead blocks and runs until the player dies or is past it.</summary>
    protected static void RunIntoObstacle(bool dies = true)
    {
        var obstacle = ObstaclesInScene().Where(o => o.transform.position.z > Player.transform.position.z + 8)
            .OrderBy(o => o.transform.position.z).First();
        var box = obstacle.GetComponent<BoxCollider>();
        float x = obstacle.transform.TransformPoint(box.center.x, 0, 0).x;
        int lane = Mathf.RoundToInt(x - box.size.x / 2 + 0.5f);
        while (Move.currentLane != lane) Do(lane < Move.currentLane ? "swipe left" : "swipe right");
        RunUntil(() => Move.gameOver || Player.transform.position.z > obstacle.transform.position.z + 2, 10);
        Assert.Equal(dies, Move.gameOver);
    }

    static GameObject[] ObstaclesInScene()
    {
        return Engine.SceneObjects.Where(g => g.GetComponent<coinLocationScript>() != null).ToArray();
    }

    /// <summary>Runs frames until the condition holds, at most the given seconds; true if it held.</summary>
    protected static bool RunUntil(Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds * Engine.FramesPerSecond; i++)
        {
            if (condition()) return true;
            Engine.Frame();
        }
        return condition();
    }
}
