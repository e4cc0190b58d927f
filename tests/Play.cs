// Drives the host's own scene for a test: a fresh data folder, a fixed seed, the host's commands, and what they print.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
    public readonly string Data;
    readonly StringWriter printed = new StringWriter();

    public Play(int seed = 1, bool noAds = false, string data = null)
    {
        // A given folder lets a second Play load what an earlier one saved.
        Data = data ?? Directory.CreateTempSubdirectory("rpg-test").FullName;
        // The printed output goes through the process-wide console, so tests must not run in
        // parallel, and each Play takes over the output from the one before.
        Console.SetOut(printed);
        Scene.Load(Data, seed, noAds);
    }

    public static GameController Game => GameController.Instance;

    // Runs the host's commands; returns all that was printed while they ran (commands, logs, sounds, shown texts).
    public string Run(params string[] lines)
    {
        // Cleared first, so each Run returns only what its own commands printed.
        printed.GetStringBuilder().Clear();
        foreach (string line in lines)
        {
            Commands.Run(line, printed);
        }
        return printed.ToString();
    }

    // Splash: a tap skips the intro, the next enters the game.
    public Play Enter()
    {
        Run("mouse down", "mouse down", "wait 3");
        return this;
    }

    public string Show(string obj) => Run("show " + obj);
}
