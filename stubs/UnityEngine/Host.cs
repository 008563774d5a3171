// Stand-in for the Unity engine: the host's part (scene loading, the frame loop, input) and the
// scripts' objects. Not Unity's code; only what the game's scripts and example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host: loads the scenes that the program gives it, runs frames of a fixed step and feeds
    /// taps and typed text to the next OnGUI pass. Its state is static, as the engine's is.
    /// </summary>
    public static class Host
    {
        public const float Step = 0.02f;
        public static bool HasQuit;
        internal static string pendingScene;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> notStarted = new List<MonoBehaviour>();
        static Dictionary<string, Action> scenes;

        public static void Start(Dictionary<string, Action> sceneList, string firstScene)
        {
            scenes = sceneList;
            HasQuit = false;
            Application.LoadLevel(firstScene);
            Frame();
        }

        /// <summary>
        /// One frame: a pending scene load, Start on new scripts, Update, the coroutines, then
        /// OnGUI, once for the pending input (as Unity's input event) and once to draw.
        /// </summary>
        public static void Frame()
        {
            if (pendingScene != null)
            {
                var scene = scenes.First(s => string.Equals(s.Key, pendingScene, StringComparison.OrdinalIgnoreCase));
                pendingScene = null;
                objects.Clear();
                scripts.Clear();
                notStarted.Clear();
                Console.WriteLine("Scene " + scene.Key);
                scene.Value();
            }
            foreach (var script in notStarted.ToArray())
            {
                notStarted.Remove(script);
                Call(script, "Start");
            }
            foreach (var script in scripts.ToArray())
            {
                Call(script, "Update");
            }
            foreach (var script in scripts.ToArray())
            {
                foreach (var routine in script.routines.ToArray())
                {
                    (routine.Current as WWW)?.request.Wait();
                    if (!routine.MoveNext())
                    {
                        script.routines.Remove(routine);
                    }
                }
            }
            if (GUI.click != null || GUI.typed != null)
            {
                DrawGUI();
                GUI.click = null;
                GUI.typed = null;
            }
            DrawGUI();
        }

        static void DrawGUI()
        {
            GUI.drawn.Clear();
            foreach (var script in scripts.ToArray())
            {
                GUI.matrix = Matrix4x4.identity;
                Call(script, "OnGUI");
            }
        }

        static void Call(MonoBehaviour script, string message)
        {
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Step) && !HasQuit; i++)
            {
                Frame();
            }
        }

        /// <summary>A tap at a point of the screen, in pixels, taken by the next frame's OnGUI.</summary>
        public static void Click(float x, float y)
        {
            GUI.click = new Vector3 { x = x, y = y };
            Frame();
        }

        public static void Type(string text)
        {
            GUI.typed = text;
            Frame();
        }

        /// <summary>What the last OnGUI pass drew, a line each.</summary>
        public static string Show()
        {
            return string.Concat(GUI.drawn.Select(line => line + Environment.NewLine));
        }
    }

    public class MonoBehaviour
    {
        internal readonly List<IEnumerator> routines = new List<IEnumerator>();

        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>Runs the routine to its first yield; the frame loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add(routine);
            }
        }

        public void StopAllCoroutines()
        {
            routines.Clear();
        }
    }

    public class GameObject
    {
        public string name;
        readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject(string name)
        {
            this.name = name;
            Host.objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            return Host.objects.Find(o => o.name == name);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Adds a script with what Unity's serializer would give its empty public fields: a style,
        /// an empty text, and a blank placeholder texture named after the field (the art is missing).
        /// </summary>
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var script = new T();
            foreach (var field in typeof(T).GetFields().Where(f => f.GetValue(script) == null))
            {
                if (field.FieldType == typeof(GUIStyle)) field.SetValue(script, new GUIStyle());
                if (field.FieldType == typeof(string)) field.SetValue(script, "");
                if (field.FieldType == typeof(Texture2D)) field.SetValue(script, new Texture2D { name = field.Name });
            }
            components.Add(script);
            Host.scripts.Add(script);
            Host.notStarted.Add(script);
            return script;
        }
    }
}
