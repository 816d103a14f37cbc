using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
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
        UnityEngine.Random.InitState(7);
        Console.SetOut(output);
        Host.Start();
    }

    public void Dispose() => Console.SetOut(console);

    // What the scripts and the stand-ins printed so far.
    protected string Printed => output.ToString();

    protected int Count(string text) => (Printed.Length - Printed.Replace(text, "").Length) / text.Length;

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands)
            Host.Run(command);
    }

    protected static void Call(string path, string method, params object[] args) =>
        Run(string.Join(" ", new object[] { "call", path, method }.Concat(args)));

    protected static void Wait(double seconds) => Run("wait " + seconds.ToString(CultureInfo.InvariantCulture));

    protected static GameObject Find(string path) => Host.Find(path);

    protected static bool Active(string path) => Find(path).activeInHierarchy;

    protected static string TextOf(string path) => Find(path).GetComponent<Text>().text;

    protected static Gameplay_Script_Handler G => Gameplay_Script_Handler.gsh;

    // From the menu: level selection, then the level, unlocked up to it.
    protected static void Play(int level)
    {
        PlayerPrefs.SetInt("unlockLevel", Math.Max(level, PlayerPrefs.GetInt("unlockLevel", 1)));
        Call("Menus_Script_Handler", "playButton");
        Call("Menus_Script_Handler", "PlayLevel", level);
    }

    // Level start, objective OK, then the secondary objective's OK after the cutscene.
    protected static void PlayToSecondaryOk(int level)
    {
        Play(level);
        Wait(4.1);
        Call("Gameplay_Script_Handler", "Ok_dailoug_pressed");
        Call("Gameplay_Script_Handler", "Ok_dailoug_pressedSec");
    }

    // Level 11's first step brings the fire truck; the walker from the bank call takes it.
    protected static void TakeTheFireTruck()
    {
        Play(11);
        Call("Gameplay_Script_Handler", "taskHandler", 11);
        Call("Level11/Spot", "GetInBank");
        Run("enter playerTruckEnter thirdPersonPlayer");
        Wait(2);
    }

    // Clicks the option whose label holds (or misses) the answer to the shown sum.
    protected static void Answer(bool right)
    {
        var parts = TextOf("EquationText").Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int a = int.Parse(parts[0]), b = int.Parse(parts[2]);
        int answer = parts[1] == "+" ? a + b : parts[1] == "-" ? a - b : a * b;
        var option = new[] { "Option1", "Option2" }.First(o => (TextOf(o + "/Label") == answer.ToString()) == right);
        Call("QuizScreenHandler", "CheckAnswer", option + "/Label");
        Wait(1);
    }
}
