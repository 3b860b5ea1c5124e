/*
 * Writes analytics calls to DDLog instead of sending them anywhere. A single-name event is logged
 * with the name as both category and action, an empty label and a value of 0. MyAwake hooks scene
 * loading so each loaded scene is logged as a screen.
 */
using System.Collections.Generic;

using UnityEngine;

using UnityEngine.SceneManagement;

namespace RENLAVO
{
    public class DDStandaloneLog : IDDLOG
    {
        public void MyAwake()
        {
            DDLog.Log("MyAwake");
            // The handler is never removed, so each call to MyAwake adds another handler and the
            // screen is logged once more.
            SceneManager.sceneLoaded += (newScene, mode) =>
            {
                LogScreen(newScene.name);
            };
        }

        public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
        {
            DDLog.Log1("LogEvent", eventCategory, eventAction, eventLabel, value);
        }

        Dictionary<Scene, float> mSceneLoadTime = new Dictionary<Scene, float>();
        public void LogEvent(string eventName)
        {
            this.LogEvent(eventName, eventName, string.Empty, 0);
        }

        public void LogScreen(string screenTitle)
        {
            DDLog.Log1("LogScreen", screenTitle);
        }
    }
}
