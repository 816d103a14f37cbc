using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the start does: scene 0, then the menu it loads. The engine
// stand-in is one global player loop, so tests run one at a time.
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Engine.Reset();
        PELDERIXInAppPurchases.AnswerPaidInTests(false);
        Console.SetOut(output);
        Host.Start();
    }

    public void Dispose() => Console.SetOut(console);

    // What the scripts and the stand-ins printed so far.
    protected string Printed => output.ToString();

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands)
            Host.Run(command);
    }

    protected static GameObject Find(string path) => Host.Find(path);

    protected static bool Active(string path) => Find(path).activeInHierarchy;
}
