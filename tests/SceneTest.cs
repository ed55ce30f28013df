using System;
using System.IO;
using UnityEngine;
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

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
}
