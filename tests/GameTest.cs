// Each test loads the example's scenes and runs the scripts as the game joins them. The scripts
// keep state in statics and PlayerPrefs, so tests run one at a time and reset it first.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    static GameTest() => Scenes.Register();

    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(log);
        PlayerPrefs.saved.Clear();
        Time.timeScale = 1;
        Engine.quitRequested = false;
        LevelManegs.Levelindex = 0;
        Privacy.onetime = true;
        typeof(MainMenuScript).GetField("onetime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        MainAdsManagerController.instance.removeall_rewardevent();
    }

    /// <summary>Loads the scene and runs its first frame.</summary>
    protected static void Load(string scene)
    {
        Engine.Run(() => SceneManager.LoadScene(scene));
        Engine.Wait(Engine.Step);
    }

    protected static void Click(Action onClick) => Engine.Run(onClick);

    protected static void Escape()
    {
        Engine.Press(KeyCode.Escape);
        Engine.Wait(Engine.Step);
    }

    protected static T Get<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    protected static string Scene => SceneManager.GetActiveScene().name;
}
