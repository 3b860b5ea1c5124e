using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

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

    /// <summary>
    /// A canvas root named canvas with a child named ai holding T and the scene's
    /// ButtonController. Every serialized field of T gets a blank object the way the scene would
    /// give one (see Fill). setup may change fields before T wakes.
    /// </summary>
    protected static T Build<T>(string canvas, string ai, Action<T> setup = null) where T : MonoBehaviour
    {
        Transform root = Make(canvas, null, true, typeof(RectTransform)).transform;
        GameObject go = Make(ai, root, false, typeof(RectTransform));
        T script = go.AddComponent<T>();
        go.AddComponent<ButtonController>();
        Fill(script, root);
        setup?.Invoke(script);
        go.SetActive(true);
        return script;
    }

    /// <summary>
    /// Gives every [SerializeField] or public field of script that holds an object a blank one
    /// under parent, named after the field: a GameObject gets the UI components the game asks
    /// for (Image, Button, Text, Slider, Animator, a renderer, a light), an engine component field an
    /// object with that component, a sprite or material a placeholder, and an array 16 of them.
    /// Fields holding the game's own scripts are left to the caller.
    /// </summary>
    protected static void Fill(MonoBehaviour script, Transform parent)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly;
        foreach (FieldInfo f in script.GetType().GetFields(flags))
        {
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField)))
            {
                continue;
            }
            Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            Func<string, object> blank = Blank(type, parent);
            if (blank == null)
            {
                continue;
            }
            if (f.FieldType.IsArray)
            {
                Array array = Array.CreateInstance(type, 16);
                for (int i = 0; i < array.Length; i++)
                {
                    array.SetValue(blank(f.Name + i), i);
                }
                f.SetValue(script, array);
            }
            else
            {
                f.SetValue(script, blank(f.Name));
            }
        }
    }

    static Func<string, object> Blank(Type type, Transform parent)
    {
        if (type == typeof(GameObject))
        {
            return name => Make(name, parent, true, typeof(RectTransform), typeof(Image), typeof(Button), typeof(Text),
                typeof(Slider), typeof(Animator), typeof(MeshRenderer), typeof(Light));
        }
        if (typeof(Transform).IsAssignableFrom(type))
        {
            return name => Make(name, parent, true, typeof(RectTransform)).transform;
        }
        if (typeof(Component).IsAssignableFrom(type) && type.Assembly == typeof(Component).Assembly)
        {
            return name => Make(name, parent, true, typeof(RectTransform)).AddComponent(type);
        }
        if (type == typeof(Sprite))
        {
            return name => Resources.Load<Sprite>(name);
        }
        if (type == typeof(Material))
        {
            return name => Resources.Load<Material>(name);
        }
        return null;
    }

    /// <summary>A click as the scene binds it: the event system selects the button, then its handler runs.</summary>
    protected static void Click(GameObject button, Action handler)
    {
        EventSystem.current.SetSelectedGameObject(button);
        handler();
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
