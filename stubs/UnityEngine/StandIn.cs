// Not Unity: the stand-in's host side. It runs frames as Unity's player loop would and takes the
// keys, clicks and typed text a host (examples/UnityHost) or a test feeds in.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class StandIn
    {
        // Seconds of one frame (before Time.timeScale).
        public static float FrameSeconds = 0.02f;

        // What the last OnGUI pass drew, one line per row.
        public static List<string> Drawn
        {
            get { return GUILayout.Lines; }
        }

        // Clicks of the last pass that met no button or toggle with that text.
        public static List<string> Missed
        {
            get { return GUILayout.Clicks; }
        }

        public static void PressKey(KeyCode key)
        {
            Input.Pending.Add(key);
        }

        public static void Click(string text)
        {
            GUILayout.QueuedClicks.Add(text);
        }

        public static void Type(int fieldIndex, string text)
        {
            GUILayout.QueuedText[fieldIndex] = text;
        }

        // One frame: time advances, then Start (first frame only), Update and LateUpdate of every
        // active script, then one OnGUI pass. Exceptions are logged; the first is rethrown at the end.
        public static void Frame()
        {
            float dt = FrameSeconds * Time.timeScale;
            Time.frameCount++;
            Time.deltaTime = dt;
            Time.time += dt;
            Time.realtimeSinceStartup += FrameSeconds;
            Input.Down.UnionWith(Input.Pending);
            Input.Pending.Clear();
            List<Exception> errors = new List<Exception>();
            foreach (MonoBehaviour mb in Active())
            {
                if (!mb.m_Started)
                {
                    mb.m_Started = true;
                    Send(mb, "Start", errors);
                }
            }
            foreach (string message in new[] { "Update", "LateUpdate" })
            {
                foreach (MonoBehaviour mb in Active())
                {
                    Send(mb, message, errors);
                }
            }
            GUILayout.BeginPass();
            foreach (MonoBehaviour mb in Active())
            {
                Send(mb, "OnGUI", errors);
            }
            GUILayout.EndHorizontal();
            Input.Down.Clear();
            if (errors.Count > 0)
            {
                ExceptionDispatchInfo.Capture(errors[0]).Throw();
            }
        }

        private static void Send(MonoBehaviour mb, string message, List<Exception> errors)
        {
            if (!mb.isActiveAndEnabled || (message != "Start" && !mb.m_Started))
            {
                return;
            }
            try
            {
                mb.SendMessageIfPresent(message);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                errors.Add(e);
            }
        }

        private static List<MonoBehaviour> Active()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (Object o in Object.Live.ToArray())
            {
                MonoBehaviour mb = o as MonoBehaviour;
                if (mb != null && !mb.gameObject.m_IsAsset && mb.isActiveAndEnabled)
                {
                    list.Add(mb);
                }
            }
            return list;
        }

        public static List<GameObject> SceneRoots()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (Object o in Object.Live)
            {
                GameObject go = o as GameObject;
                if (go != null && !go.m_IsAsset && go.transform.parent == null)
                {
                    roots.Add(go);
                }
            }
            return roots;
        }

        // The first active scene object of that name (as Unity's GameObject.Find).
        public static GameObject Find(string name)
        {
            foreach (Object o in Object.Live)
            {
                GameObject go = o as GameObject;
                if (go != null && !go.m_IsAsset && go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        // Destroys every scene object and clears input, time and PlayerPrefs (tests start from an empty scene).
        public static void Reset()
        {
            foreach (GameObject root in SceneRoots())
            {
                Object.Destroy(root);
            }
            Input.Pending.Clear();
            GUILayout.QueuedClicks.Clear();
            GUILayout.QueuedText.Clear();
            GUILayout.BeginPass();
            Time.time = 0f;
            Time.realtimeSinceStartup = 0f;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            FrameSeconds = 0.02f;
            PlayerPrefs.Prefs.Clear();
        }
    }
}
