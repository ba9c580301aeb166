using System;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a scene as the program does and plays it with the program's own commands.
/// </summary>
public static class Play
{
    public static void Load(string scene)
    {
        Scenes.Register();
        Application.quitRequested = false;
        Engine.Load(scene);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Assert.True(Program.Command(command), command);
    }

    /// <summary>
    /// Repeats the one-frame command until the condition holds; returns how many frames it took.
    /// </summary>
    public static int Until(Func<bool> condition, string command = "1", int most = 500)
    {
        int frames = 0;
        for (; !condition(); frames++)
        {
            Assert.True(frames < most, "not within " + most + " frames");
            Do(command);
        }
        return frames;
    }
}
