using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's clock, the console, the save folder and EndChoice are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives each test an empty save folder, the choices a new game starts with, and the printed lines.
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        EndChoice.endChoice = 5;
        EndChoice.brianChoice = 0;
        Host.quit = false;
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(Application.persistentDataPath, true);
    }

    /// <summary>
    /// Plays the scene and the buttons as the example does, and gives back the printed lines.
    /// </summary>
    protected string[] Play(int buildIndex, params string[] buttons)
    {
        Host.Play(buildIndex, buttons);
        return output.ToString().Split(Environment.NewLine);
    }

    /// <summary>
    /// Each expected line is printed, after the one before it.
    /// </summary>
    protected static void AssertInOrder(string[] printed, params string[] expected)
    {
        int at = 0;
        foreach (string line in expected)
        {
            at = Array.IndexOf(printed, line, at);
            Assert.True(at >= 0, "missing, or out of order: " + line + "\n" + string.Join("\n", printed));
        }
    }
}
