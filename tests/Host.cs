// The tests' host: does the engine's part for a scene built in code, one test at a time.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTest
{
    /// <summary>
    /// Objects get each message in the order they were added.
    /// </summary>
    readonly List<GameObject> scene = new List<GameObject>();

    // Each test starts from a fresh scene, empty prefs and no input.
    protected HostTest()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("");
        Input.ResetInputAxes();
        Application.quitRequested = false;
        // One frame is 0.02 seconds; speeds and timers in the tests are worked from this.
        Time.deltaTime = 0.02f;
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected T Add<T>(string name = "", string tag = "Untagged") where T : Component, new()
    {
        var go = new GameObject(name) { tag = tag };
        scene.Add(go);
        return go.AddComponent<T>();
    }

    // A scene load ends the message's round: the objects of the scene left behind get no more.
    protected void Send(string message)
    {
        var loaded = Scene;
        foreach (var go in scene.ToArray())
            if (go.activeSelf && Scene == loaded) go.SendMessage(message);
    }

    protected void Begin()
    {
        // Every object gets Awake before any object gets Start.
        Send("Awake");
        Send("Start");
    }

    // One frame: Update to every active object; a release lasts one frame.
    protected void Frame(int count = 1)
    {
        for (var i = 0; i < count; i++)
        {
            Send("Update");
            // Held buttons stay held until a test clears them.
            Input.keysReleased.Clear();
            Input.mouseReleased.Clear();
        }
    }

    protected void Until(Func<bool> done)
    {
        // Gives up after 200 frames, and the assertion then fails.
        for (var i = 0; i < 200 && !done(); i++) Frame();
        Assert.True(done());
    }
}
