/*
 * Sets up each test: Start points preferences at a new temporary file, resets the screen to 800 by
 * 600 and seeds Random before loading the scene, and Run passes each command to the Host in order.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene as the example builds it, with no preferences saved, and runs commands on it.
static class Play
{
    public static Host Start(string scene, params string[] commands)
    {
        // A new path makes the stub reload, so no saved values carry over.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "symmetry-test-" + Guid.NewGuid() + ".txt");
        Screen.width = 800;
        Screen.height = 600;
        UnityEngine.Random.InitState(1);
        var host = new Host();
        host.Load(scene);
        Run(host, commands);
        return host;
    }

    public static void Run(Host host, params string[] commands)
    {
        foreach (string c in commands) host.Exec(c);
    }

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static GUI.Control Control(string text) => GUI.lastFrame.Single(c => c.text == text);
}
