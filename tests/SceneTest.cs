using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a fresh engine with the example's scenes, one of them loaded, and keeps
/// what the game prints.
/// </summary>
public abstract class SceneTest
{
    readonly StringWriter output = new StringWriter();

    protected void Load(string scene)
    {
        Console.SetOut(output);
        Engine.Reset();
        Scenes.Register();
        Engine.Load(scene);
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines)
            Program.Run(line);
    }

    /// <summary>
    /// What was printed since the last call.
    /// </summary>
    protected string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    protected static GameObject Get(string name)
    {
        return Engine.Named(name);
    }
}
