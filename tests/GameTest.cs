using System;
using System.IO;
using Digicrafts.IAP.Pro;
using Digicrafts.IAP.Pro.Core;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the scenes that the start fills, with its own PlayerPrefs file.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        EngineHost.PlayerPrefsPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        Scenes.Register();
    }

    public void Dispose() => File.Delete(EngineHost.PlayerPrefsPath);

    /// <summary>
    /// Starts the game at the scene, past its first frame. The first run's mark is set unless asked.
    /// </summary>
    protected static void Play(string scene, bool firstRun = false)
    {
        if (!firstRun)
            PlayerPrefs.SetInt("FIRSTTIMEOPENING", 0);
        EngineHost.Boot(scene);
        Frames(1);
    }

    /// <summary>
    /// Frames enough for a load that a button asked for to happen and the new scene to start.
    /// </summary>
    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            EngineHost.Frame(Program.frame);
    }

    protected static void Wait(float seconds) => Frames((int)Math.Ceiling(seconds / Program.frame));

    protected static void Tap(float x, float y) => EngineHost.Press(new Vector2(x, y), Program.frame);

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static string Text(string name) => Find<Text>(name).text;

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static IAPCurrency Gold => IAPInventoryManager.GetCurrency("gold");

    protected static IAPInventory Item(string uid) => IAPInventoryManager.GetInventory(uid);

    protected static IAPGameLevel Pack => IAPInventoryManager.GetGameLevel("game_pack_1");
}
