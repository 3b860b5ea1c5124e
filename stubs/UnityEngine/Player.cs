// Stand-in for the Unity player loop. Unity runs its frames itself; here a host or a test drives
// them through this class: Start (a fresh player), Frame (one frame of the given length), Pause
// (the app going to or coming back from the background) and the trigger contacts that the
// physics engine would report.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Drives the imitated player loop from outside. Start destroys every scene object and resets
    /// all engine state. Frame advances time, delivers queued Java messages, sends Start and
    /// Update, and then performs the destroys that are due. Pause and the trigger calls send their
    /// messages by reflection. Scripts join the list through Awaken and leave it when they are
    /// destroyed.
    /// </summary>
    public static class Player
    {
        static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> sDestroys = new List<KeyValuePair<Object, float>>();
        static readonly List<string[]> sMessages = new List<string[]>();
        static readonly Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();

        /// <summary>
        /// Starts a fresh player: every object, scene, time, input and registration of a previous
        /// run is gone, and PlayerPrefs are read again from their file.
        /// </summary>
        public static void Start()
        {
            foreach (SceneData scene in SceneManager.SearchedScenes())
            {
                foreach (GameObject go in scene.roots.ToArray())
                {
                    DestroyNow(go);
                }
            }
            sBehaviours.Clear();
            sDestroys.Clear();
            sMessages.Clear();
            SceneManager.Reset();
            Time.Reset();
            Input.Reset();
            // Every fresh player gets a fixed 720 by 1280 full-screen resolution, while Unity
            // takes the size from the device.
            Screen.SetResolution(720, 1280, true);
            PlayerPrefs.Reset();
            Resources.Reset();
            AndroidJavaObject.Reset();
            Application.Reset();
            Application.isPlaying = true;
        }

        /// <summary>
        /// One frame: time advances, messages sent from the Java side arrive, Start runs for the
        /// scripts that have not started, then every Update (tweens and delays included), and
        /// last the destroys that are due.
        /// </summary>
        public static void Frame(float seconds = 1f / 60)
        {
            Time.Advance(seconds);
            foreach (string[] m in sMessages.ToArray())
            {
                sMessages.Remove(m);
                GameObject go = GameObject.Find(m[0]);
                if (go == null)
                {
                    Debug.LogError("SendMessage: no GameObject " + m[0]);
                    continue;
                }
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                {
                    Send(b, m[1], m[2]);
                }
            }
            MonoBehaviour[] frame = sBehaviours.ToArray();
            foreach (MonoBehaviour b in frame)
            {
                if (!b.mStarted && Runs(b))
                {
                    b.mStarted = true;
                    Send(b, "Start");
                }
            }
            // Only Start and Update are sent here, while Unity would also send FixedUpdate and
            // LateUpdate.
            foreach (MonoBehaviour b in frame)
            {
                if (b.mStarted && Runs(b))
                {
                    Send(b, "Update");
                }
            }
            Input.EndFrame();
            ProcessDestroys();
        }

        /// <summary>OnApplicationPause(paused) to every live script that has it.</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour b in sBehaviours.ToArray())
            {
                if (!b.mDestroyed && b.gameObject.IsLive)
                {
                    Send(b, "OnApplicationPause", paused);
                }
            }
        }

        /// <summary>OnTriggerEnter on the scripts of both objects, each given the other collider.</summary>
        public static void TriggerEnter(Collider a, Collider b) => Trigger("OnTriggerEnter", a, b);

        public static void TriggerStay(Collider a, Collider b) => Trigger("OnTriggerStay", a, b);

        static void Trigger(string message, Collider a, Collider b)
        {
            // Neither collider is checked for being a trigger or for having a Rigidbody, both of
            // which Unity requires before it reports a trigger contact.
            if (!Touching(a) || !Touching(b))
            {
                return;
            }
            foreach (MonoBehaviour m in a.gameObject.GetComponents<MonoBehaviour>())
            {
                Send(m, message, b);
            }
            foreach (MonoBehaviour m in b.gameObject.GetComponents<MonoBehaviour>())
            {
                Send(m, message, a);
            }
        }

        static bool Touching(Collider c) => c && c.enabled && c.gameObject.IsLive;

        static bool Runs(MonoBehaviour b) => !b.mDestroyed && b.enabled && b.gameObject.IsLive;

        internal static void Awaken(Component c)
        {
            c.mAwoken = true;
            c.OnAwake();
            if (c is MonoBehaviour b)
            {
                sBehaviours.Add(b);
                Send(b, "Awake");
            }
        }

        internal static void QueueMessage(string gameObjectName, string method, string argument) =>
            sMessages.Add(new[] { gameObjectName, method, argument });

        /// <summary>Calls the message method by name, private ones included; an exception is logged.</summary>
        internal static void Send(MonoBehaviour b, string method, object arg = null)
        {
            MethodInfo mi = FindMethod(b.GetType(), method, arg);
            if (mi == null)
            {
                return;
            }
            try
            {
                mi.Invoke(b, mi.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        static MethodInfo FindMethod(Type type, string method, object arg)
        {
            string key = type.FullName + "." + method + (arg == null ? "" : "/" + arg.GetType().Name);
            if (sMethods.TryGetValue(key, out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] ps = mi.GetParameters();
                    if (mi.Name == method && (arg == null ? ps.Length == 0 : ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(arg)))
                    {
                        found = mi;
                        break;
                    }
                }
            }
            sMethods[key] = found;
            return found;
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj)
            {
                sDestroys.Add(new KeyValuePair<Object, float>(obj, t <= 0 ? -1 : Time.time + t));
            }
        }

        static void ProcessDestroys()
        {
            for (int pass = 0; pass < 100; pass++)
            {
                var due = sDestroys.FindAll(d => d.Value < 0 || d.Value <= Time.time);
                if (due.Count == 0)
                {
                    return;
                }
                sDestroys.RemoveAll(d => due.Contains(d));
                foreach (var d in due)
                {
                    DestroyNow(d.Key);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj)
            {
                return;
            }
            if (obj is GameObject go)
            {
                var trees = new List<GameObject>();
                Gather(go, trees);
                foreach (GameObject g in trees)
                {
                    foreach (Component c in g.mComponents.ToArray())
                    {
                        // No OnDisable is sent before OnDestroy, unlike Unity, which sends it to
                        // enabled scripts.
                        if (c is MonoBehaviour b && b.mAwoken && !b.mDestroyed)
                        {
                            Send(b, "OnDestroy");
                        }
                        c.OnEngineDestroy();
                    }
                }
                Transform t = go.transform;
                if (t.mParent != null)
                {
                    t.mParent.mChildren.Remove(t);
                }
                else
                {
                    go.mScene?.roots.Remove(go);
                }
                foreach (GameObject g in trees)
                {
                    g.mDestroyed = true;
                    foreach (Component c in g.mComponents)
                    {
                        c.mDestroyed = true;
                        if (c is MonoBehaviour b)
                        {
                            sBehaviours.Remove(b);
                        }
                    }
                }
            }
            else if (obj is Component c)
            {
                if (c is Transform)
                {
                    Debug.LogError("Destroying a Transform is not permitted");
                    return;
                }
                if (c is MonoBehaviour b)
                {
                    if (b.mAwoken)
                    {
                        Send(b, "OnDestroy");
                    }
                    sBehaviours.Remove(b);
                }
                c.OnEngineDestroy();
                c.mDestroyed = true;
                c.gameObject.mComponents.Remove(c);
            }
            else
            {
                obj.mDestroyed = true;
            }
        }

        static void Gather(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.mChildren)
            {
                Gather(child.gameObject, list);
            }
        }
    }
}
