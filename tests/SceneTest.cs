using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Clears what the engine and the singletons keep between tests, and captures the log.
/// </summary>
public abstract class SceneTest
{
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        BotController.Instance = null;
        GameplayCore.Instance = null;
        GameData.Instance = null;
        BackButtonController.Instance = null;
        Debug.isDebugBuild = false;
        Input.HoldKeys();
        Console.SetOut(log);
    }

    /// <summary>
    /// Runs one frame of the object with these keys held, as the example's host does.
    /// </summary>
    protected static void Frame(GameObject gameObject, params KeyCode[] keys)
    {
        Input.HoldKeys(keys);
        gameObject.SendMessage("Update");
        gameObject.SendMessage("FixedUpdate");
    }
}
