using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The engine's state is the process's, as in a player, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a game at a scene as the host does, with saved preferences, and looks at it.</summary>
static class Game
{
    public static StringWriter Output, Log;

    public static void Start(string scene, params (string key, object value)[] prefs)
    {
        Console.SetOut(Output = new StringWriter());
        Console.SetError(Log = new StringWriter());
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs)
        {
            if (value is int number)
                PlayerPrefs.SetInt(key, number);
            else
                PlayerPrefs.SetString(key, (string)value);
        }
        Time.timeScale = 1f;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Host.Start(scene);
        Host.Wait(Host.FrameSeconds);
    }

    /// <summary>The level's GamePlay after its objective dialog's OK.</summary>
    public static void Play(int level)
    {
        Start("GamePlay", ("Level", level));
        Host.Click("OK");
    }

    public static GameObject Get(string name) => Scenes.Find(name);

    public static bool Shows(string name) => Get(name).activeInHierarchy;

    public static string Text(string name) => Get(name).GetComponent<Text>().text;

    /// <summary>The first animal of that name in the level being played.</summary>
    public static GameObject Animal(string name) => Scenes.animals.First(a => a.name == name && a.activeInHierarchy);

    public static Transform Player => Get("Player").transform;

    public static string Clip(GameObject obj) => obj.GetComponent<Animation>().playing;

    /// <summary>Puts the player just behind the animal, so that they touch in the next frame.</summary>
    public static void Reach(GameObject animal)
    {
        Player.position = animal.transform.position - new Vector3(0f, 0f, 2f);
        Host.Wait(Host.FrameSeconds);
    }
}
