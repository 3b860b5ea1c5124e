using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each test gets a fresh player with PlayerPrefs in its own temporary folder, and the game's
/// singletons as a new process would find them. Exceptions that scripts log are collected.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly List<string> Exceptions = new List<string>();
    readonly string mFolder = Path.Combine(Path.GetTempPath(), "program-tests-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", mFolder);
        Restart();
    }

    /// <summary>A player restart: objects and unsaved PlayerPrefs are gone, saved ones stay.</summary>
    protected void Restart()
    {
        Player.Start();
        Application.logMessageReceived += (text, stack, type) =>
        {
            if (type == LogType.Exception)
            {
                Exceptions.Add(text + "\n" + stack);
            }
        };
        ResetStatic(typeof(GamePref), "_pref", null);
        ResetStatic(typeof(GameGlobalInit), "sIsInited", false);
        ResetStatic(typeof(RENLAVO.DDInterface), "_sInstance", null);
        ResetStatic(typeof(RENLAVO.DDAd), "_sInstance", null);
        ResetStatic(typeof(RENLAVO.DDIap), "_sInstance", null);
        ResetStatic(typeof(RENLAVO.DDBaiduMTJ), "sBaiduMTjClazz", null);
        ResetStatic(typeof(RENLAVO.DDBaiduMTJ), "sUnityPlayerActivityContext", null);
        ResetStatic(typeof(RENLAVO.DDBaiduMTJ), "sIsGotJavaClass", false);
        ResetStatic(typeof(RENLAVO.DDHXUtil), "sClz", null);
        ResetStatic(typeof(RENLAVO._DDUploadInfo), "sLastTime", 0f);
        ResetStatic(typeof(RENLAVO._DDUploadInfo), "sPageShowInterval", 30);
        ResetStatic(typeof(RENLAVO.DDLang), "sLangType", RENLAVO.DDLang.LangType.auto);
    }

    /// <summary>Sets a [SerializeField] field by name, as the scene would.</summary>
    protected static void Set(object target, string field, object value) => FieldOf(target, field).SetValue(target, value);

    protected static T Get<T>(object target, string field) => (T)FieldOf(target, field).GetValue(target);

    static FieldInfo FieldOf(object target, string field) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

    /// <summary>A new object under parent (a root when null), inactive until the caller wakes it.</summary>
    protected static GameObject Make(string name, Transform parent = null, bool active = true, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    protected static void ResetStatic(Type type, string field, object value) =>
        type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);

    /// <summary>Frames of 1/60 s for the given time.</summary>
    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60); i++)
        {
            Player.Frame();
        }
    }

    public virtual void Dispose()
    {
        if (Directory.Exists(mFolder))
        {
            Directory.Delete(mFolder, true);
        }
    }
}
