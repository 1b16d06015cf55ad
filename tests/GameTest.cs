using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example host does, on a save folder of its own, and reads what it prints.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly TextWriter console = Console.Out;
    protected readonly string dir = Directory.CreateTempSubdirectory("uma").FullName;
    StringWriter output;

    protected GameTest()
    {
        Restart();
    }

    /// <summary>Starts the program again on the same save folder.</summary>
    protected void Restart()
    {
        Engine.Reset();
        UmaManager.saveData = null;
        UmaManager.debugTravelFlag = false;
        Application.persistentDataPath = dir;
        Application.temporaryCachePath = Path.Combine(dir, "tmp");
        Console.SetOut(output = new StringWriter());
        Host.Boot();
    }

    /// <summary>Runs the commands and gives what they printed.</summary>
    protected string Run(params string[] lines)
    {
        output.GetStringBuilder().Clear();
        foreach (string line in lines)
        {
            Host.Execute(line);
        }
        return output.ToString();
    }

    /// <summary>From the title into Home with the tutorial closed.</summary>
    protected void ToHome()
    {
        Run("TitleMain.StartClick", "DialogManager.CloseDialog 0");
    }

    protected static GameObject Find(string path) { return Engine.Find(path); }

    protected static string TextAt(string path) { return Find(path).GetComponent<Text>().text; }

    protected static bool Active(string path) { return Find(path)?.activeInHierarchy == true; }

    protected static string Message { get { return Active("DialogManager/DialogCanvas/MessageText") && DialogOpen ? TextAt("DialogManager/DialogCanvas/MessageText") : null; } }

    protected static bool DialogOpen { get { return Find("DialogManager/DialogCanvas").GetComponent<Canvas>().enabled; } }

    protected static UmaManager.SaveData Save { get { return UmaManager.saveData; } }

    protected static int Count(string text, string part) { return text.Split(part).Length - 1; }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(dir, true);
    }
}
