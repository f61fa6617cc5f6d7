// The tests' host: does the engine's part for a scene built in code, one test at a time.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTest
{
    readonly List<GameObject> scene = new List<GameObject>();

    // Each test starts from a fresh scene, empty prefs and no input.
    protected HostTest()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("");
        Input.ResetInputAxes();
        Application.quitRequested = false;
        Time.deltaTime = 0.02f;
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected T Add<T>(string name = "", string tag = "Untagged") where T : Component, new()
    {
        var go = new GameObject(name) { tag = tag };
        scene.Add(go);
        return go.AddComponent<T>();
    }

    protected void Send(string message)
    {
        foreach (var go in scene.ToArray())
            if (go.activeSelf) go.SendMessage(message);
    }

    protected void Begin()
    {
        Send("Awake");
        Send("Start");
    }

    // One frame: Update to every active object; a release lasts one frame.
    protected void Frame(int count = 1)
    {
        for (var i = 0; i < count; i++)
        {
            Send("Update");
            Input.keysReleased.Clear();
            Input.mouseReleased.Clear();
        }
    }
}
