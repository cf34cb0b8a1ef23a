// Stand-in for the Unity engine's player loop, scene loading, time, input and application: the
// frame loop sends Awake, Start and Update to the scripts, steps the physics, runs what Invoke and
// StartCoroutine wait for, and builds the scene that was asked for at the end of the frame. The
// start registers the scenes and feeds the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        private static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static List<(MonoBehaviour who, float due, string method, IEnumerator routine)> waiting = new List<(MonoBehaviour, float, string, IEnumerator)>();
        private static string next;

        public static void Register(int index, string name, Action build)
        {
            scenes[index.ToString()] = build;
            scenes[name] = build;
        }

        /// <summary>
        /// The scene registered under that index or name replaces this one at the end of the frame.
        /// </summary>
        internal static void Load(object scene)
        {
            next = scene.ToString();
        }

        public static List<GameObject> Live()
        {
            return objects.Where(o => o.activeInHierarchy).ToList();
        }

        public static void Frame()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            foreach (GameObject o in Live().Where(o => !o.awake))
            {
                o.awake = true;
                Send(o, "Awake", null);
            }
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started))
            {
                if (b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
            Physics2D.Step();
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    Call(b, "Update", null);
                }
            }
            foreach (var w in waiting.Where(w => w.due <= Time.time).ToList())
            {
                waiting.Remove(w);
                if (w.routine == null)
                {
                    Call(w.who, w.method, null);
                }
                else
                {
                    Resume(w.who, w.routine);
                }
            }
            Input.mouseDown = Input.mouseUp = Input.spaceDown = false;
            if (next != null)
            {
                Open(next);
            }
        }

        /// <summary>
        /// Drops every object of the scene with its invokes and coroutines, and builds the scene
        /// registered under that index or name.
        /// </summary>
        public static void Open(object scene)
        {
            next = null;
            objects.Clear();
            waiting.Clear();
            Physics2D.touching.Clear();
            scenes[scene.ToString()]();
        }

        /// <summary>
        /// Sends a message to every script on the object: the method of that name, private or not.
        /// </summary>
        internal static void Send(GameObject o, string message, object argument)
        {
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
            {
                Call(b, message, argument);
            }
        }

        private static void Call(MonoBehaviour b, string method, object argument)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] arguments = m?.GetParameters().Length == 1 ? new[] { argument } : null;
            m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        internal static void Wait(MonoBehaviour who, float due, string method, IEnumerator routine)
        {
            waiting.Add((who, due, method, routine));
        }

        /// <summary>
        /// Runs a coroutine to its next yield; a WaitForSeconds holds it for that much scaled time.
        /// </summary>
        internal static void Resume(MonoBehaviour who, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Wait(who, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), null, routine);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time;
        public static int frameCount;

        public static float deltaTime => timeScale / 60;
    }

    public enum KeyCode
    {
        Space
    }

    /// <summary>
    /// What the start pressed for this frame.
    /// </summary>
    public static class Input
    {
        public static bool mouseDown;
        public static bool mouseUp;
        public static bool spaceDown;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseUp;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return spaceDown;
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Debug.Log("open " + url);
        }

        public static void Quit()
        {
            Environment.Exit(0);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.Load(sceneName);
        }

        public static void LoadSceneAsync(int sceneBuildIndex)
        {
            Engine.Load(sceneBuildIndex);
        }

        public static void LoadSceneAsync(string sceneName)
        {
            Engine.Load(sceneName);
        }
    }
}
