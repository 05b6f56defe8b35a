using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in and ISkillCore.Instance are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test with no objects left from another, and with the example's Assembly-CSharp
/// loaded, where ISkillCore.Register looks for the game's core and effect scripts.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected EngineTest()
    {
        EngineLoop.Reset();
        Assert.NotNull(typeof(GameCore));
    }

    public void Dispose()
    {
        EngineLoop.Reset();
    }

    /// <summary>
    /// Advances frames of dt until done holds, and returns how many it took.
    /// </summary>
    protected static int FramesUntil(Func<bool> done, float dt)
    {
        int frames = 0;
        while (!done())
        {
            Assert.True(++frames <= 1000, "never happened");
            EngineLoop.Frame(dt);
        }
        return frames;
    }

    protected static string LogOf(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    protected static void AssertNear(Vector3 expected, Vector3 actual, float tolerance)
    {
        Assert.True(Vector3.Distance(expected, actual) <= tolerance,
            string.Format("({0}, {1}, {2}) is not within {3} of ({4}, {5}, {6})", actual.x, actual.y, actual.z, tolerance, expected.x, expected.y, expected.z));
    }
}
