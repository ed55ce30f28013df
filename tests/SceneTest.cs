using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's state is global, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a new run with nothing saved, and reads what is printed.</summary>
public abstract class SceneTest
{
    protected readonly StringWriter printed = new StringWriter();

    protected SceneTest()
    {
        Engine.Reset();
        Console.SetOut(printed);
    }

    /// <summary>A new run that goes from the menu to that scene, with the scene's Start done.</summary>
    protected static void StartIn(int scene)
    {
        Scenes.Start();
        SceneManager.LoadScene(scene);
        Engine.Frame();
        Engine.Frame();
    }

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
}
