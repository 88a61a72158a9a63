/*
 * Gives each test instance its own temporary data folder and empty prefs, and resets the engine on
 * setup and teardown.
 */
using System;
using System.IO;
using UnityEngine;

// Fresh engine, data folder and prefs for every test.
public abstract class TestBase : IDisposable
{
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "rt-" + Guid.NewGuid().ToString("N"));

    protected TestBase()
    {
        EngineHost.Reset();
        Application.persistentDataPath = DataPath;
        PlayerPrefs.DeleteAll();
    }

    public void Dispose()
    {
        EngineHost.Reset();
        // An IOException while deleting is ignored rather than failing the test.
        try { Directory.Delete(DataPath, true); } catch (IOException) { }
    }
}
