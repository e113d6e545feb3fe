using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds the scene as the start does, with a fresh Singleton and no saved settings, and
/// plays it through the console. An exception printed by any callback fails the test.
/// </summary>
public abstract class Play : IDisposable
{
    readonly TextWriter stdout = Console.Out;
    readonly TextWriter stderr = Console.Error;
    readonly StringWriter errors = new StringWriter();

    protected Play()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "sushibar-tests"));
        Console.SetError(errors);
        Restart();
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// A new start of the program: the saved settings are read again from their file.
    /// </summary>
    protected void Restart()
    {
        typeof(Singleton).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(marketCon).GetField("storeController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        GameScene.Build();
    }

    protected string[] Do(params string[] commands)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        PlayerConsole.Run(new StringReader(string.Join("\n", commands)));
        Console.SetOut(stdout);
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// What the object at the path shows, or null.
    /// </summary>
    protected string Shows(string path)
    {
        return Do("show").Where(l => l.StartsWith(path + ": ")).Select(l => l.Substring(path.Length + 2)).FirstOrDefault();
    }

    protected string[] Guests()
    {
        return Do("show").Where(l => l.StartsWith("Board/Guests/Guest") && l.Contains("/Order: sushi")).ToArray();
    }

    protected T Get<T>(string path)
    {
        return Scene.All().First(g => Scene.Path(g) == path).GetComponent<T>();
    }

    /// <summary>
    /// From the main screen into a run, without the tutorial; day 0 has begun.
    /// </summary>
    protected void StartRun()
    {
        PlayerPrefs.SetInt("tutorialOnOff", 0);
        Do("click Start", "wait 1.1");
    }

    /// <summary>
    /// Line 1 hired with recipe into slot 0.
    /// </summary>
    protected void Learn(int recipe)
    {
        Do("click Hire1", "click Line1/Slot0", "click Recipe" + recipe, "wait 0.1");
    }

    public void Dispose()
    {
        Console.SetError(stderr);
        UnityPurchasing.paidForTest = false;
        Assert.Equal("", errors.ToString());
    }
}
