using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared PlayerPrefs and an empty scene; the prefs file lives in a temporary
/// folder.
/// </summary>
public abstract class SceneTest
{
    static SceneTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "anima2d-tests-" + Environment.ProcessId, "playerprefs.json"));
        Environment.SetEnvironmentVariable("RANKING_SERVER_FILE", Path.Combine(Path.GetTempPath(), "anima2d-tests-" + Environment.ProcessId, "ranking.json"));
    }

    protected SceneTest()
    {
        Host.sceneLoaded = null;
        Host.Clear("Test");
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(1);
    }

    /// <summary>A new scene object with the components of the given types.</summary>
    internal static GameObject Make(string name, params Type[] components)
    {
        var go = new GameObject(name);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
}
