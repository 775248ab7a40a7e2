using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>Starts the game as host/ does, on cleared saved values, and drives it with host/'s commands.</summary>
static class Session
{
    public static readonly List<string> Printed = new List<string>();
    /// <summary>What was thrown since Start; the engine logs a script's error to Player.log and goes on.</summary>
    public static readonly List<System.Exception> Thrown = new List<System.Exception>();

    static Session() => System.AppDomain.CurrentDomain.FirstChanceException += (s, e) => Thrown.Add(e.Exception);

    public static void Start(params (string key, int value)[] saved)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
        Printed.Clear();
        Thrown.Clear();
        Engine.Output = Printed.Add;
        Random.InitState(7);
        Game.Start();
    }

    /// <summary>Starts in the menu, then loads a level as choosing it from level_Screen would.</summary>
    public static void StartLevel(int level, params (string key, int value)[] saved) => StartLevel(level, null, saved);

    /// <summary>The same, with the level's setup changed on its button before it is chosen.</summary>
    public static void StartLevel(int level, System.Action<LevelButton> setup, params (string key, int value)[] saved)
    {
        Start(saved.Prepend(("LevelNumber", 100)).Prepend(("LevelSettings18", 1)).ToArray());
        Do("click start", "wait 0.1");
        setup?.Invoke(Find("level" + level).GetComponent<LevelButton>());
        Do("click level" + level, "wait 0.2");
        if (level >= 21) Do("click play", "wait 0.2");
        Do("wait 0.3");
        Assert("play", Engine.CurrentScene);
    }

    public static void Do(params string[] commands)
    {
        foreach (string c in commands) Game.Run(c);
    }

    static void Assert(string expected, string actual) => Xunit.Assert.Equal(expected, actual);

    public static GameObject Find(string name) => Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).LastOrDefault(g => g.name == name);
    public static string Text(string name) => Object.FindObjectsOfType<Text>().Last(t => t.name == name).text;
    public static bool Playing(int sound) => musicController.instance.list[sound].isPlaying;
    public static GameObject[] Birds() => Object.FindObjectsOfType<Target_Obj>().Select(t => t.gameObject).ToArray();
}
