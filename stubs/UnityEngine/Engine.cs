// A stand-in for the Unity engine: the player's frame loop, scene loading, time, input, saved
// preferences and the log. What a player would see or hear outside the screen is printed on
// standard output; Debug.Log writes to standard error, as a player log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What the host calls: Load builds a scene through build, Frame runs one frame.</summary>
    public static class Engine
    {
        /// <summary>The host's builder, which creates the objects of the named scene.</summary>
        public static Action<string> build;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string pendingScene;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object obj, double at)> destroys = new List<(Object obj, double at)>();
        static double clock;
        static int frameCount;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int frame;
        }

        /// <summary>The old scene's objects go and the host builds the new one, started before it is shown.</summary>
        public static void Load(string scene)
        {
            foreach (GameObject obj in objects)
                obj.destroyed = true;
            objects.Clear();
            routines.Clear();
            destroys.Clear();
            Physics.touching.Clear();
            pendingScene = null;
            // Each scene brings its own lighting; the host's scenes have no skybox of their own.
            RenderSettings.skybox = null;
            Console.WriteLine("scene: " + scene);
            build(scene);
            StartNew();
        }

        /// <summary>
        /// Start, the host's input events (where Unity's event system delivers a tap), collisions,
        /// Update, coroutines, delayed Destroy, then a scene load asked for during the frame.
        /// </summary>
        public static void Frame(float seconds, Action events = null)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            StartNew();
            events?.Invoke();
            Physics.Collide();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && Live(behaviour))
                    Send(behaviour, "Update");
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner.destroyed || !routine.owner.gameObject.activeInHierarchy)
                    routines.Remove(routine);
                else if (routine.frame < frameCount && clock >= routine.resumeAt && !Step(routine))
                    routines.Remove(routine);
            }
            foreach (var due in destroys.Where(d => clock >= d.at).ToArray())
            {
                destroys.Remove(due);
                DestroyNow(due.obj);
            }
            Input.EndFrame();
            if (pendingScene != null)
                Load(pendingScene);
        }

        static MonoBehaviour[] Behaviours()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        }

        /// <summary>Start, once, for each behaviour enabled on an active object that has not had it.</summary>
        static void StartNew()
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && Live(behaviour))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
        }

        static bool Live(MonoBehaviour behaviour)
        {
            return behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        /// <summary>Calls a message by its exact name, private ones too; an exception is logged.</summary>
        internal static void Send(Component target, string message, object value = null)
        {
            MethodInfo method = target is MonoBehaviour && !target.destroyed
                ? target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                : null;
            if (method == null)
                return;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        /// <summary>Runs the coroutine to its first yield now, like Unity.</summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            if (Step(routine))
                routines.Add(routine);
        }

        static bool Step(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return false;
            }
            routine.frame = frameCount;
            routine.resumeAt = clock + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0f);
            return true;
        }

        internal static void Destroy(Object obj, float delay)
        {
            destroys.Add((obj, clock + delay));
        }

        static void DestroyNow(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                objects.Remove(gameObject);
                gameObject.transform.parent?.children.Remove(gameObject.transform);
                foreach (Component component in gameObject.components)
                    component.destroyed = true;
                foreach (Transform child in gameObject.transform.children.ToArray())
                    DestroyNow(child.gameObject);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        /// <summary>The frame's seconds times timeScale.</summary>
        public static float deltaTime { get; internal set; }
    }

    /// <summary>A missing key reads 0 or "".</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// The file the host names to keep the preferences from one start to the next, as a phone
        /// keeps them; while none is named they last for this process only.
        /// </summary>
        public static string file;
        static Dictionary<string, object> saved;

        static Dictionary<string, object> values
        {
            get
            {
                if (saved == null)
                {
                    saved = new Dictionary<string, object>();
                    if (file != null && File.Exists(file))
                        foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split('\t', 3)))
                            saved[line[0]] = line[1] == "int" ? int.Parse(line[2], CultureInfo.InvariantCulture) : line[2];
                }
                return saved;
            }
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        /// <summary>Writes every key, one a line: name, type (int or string) and value.</summary>
        public static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : "string") + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        IPhonePlayer,
        Android
    }

    public static class Application
    {
        /// <summary>The desktop player unless the host says Android.</summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        public static event Action quitting;

        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open URL: " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            quitting?.Invoke();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }

        /// <summary>There is no renderer here, so nothing is drawn.</summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Set by the host before a frame; the one-frame states end with the frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static readonly List<Touch> touches = new List<Touch>();
        public static readonly HashSet<string> buttonsDown = new HashSet<string>();
        static bool mouseHeldBefore;

        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetMouseButton(int button)
        {
            return mouseHeld;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return mouseHeld && !mouseHeldBefore;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return !mouseHeld && mouseHeldBefore;
        }

        public static bool GetButtonDown(string buttonName)
        {
            return buttonsDown.Contains(buttonName);
        }

        internal static void EndFrame()
        {
            mouseHeldBefore = mouseHeld;
            buttonsDown.Clear();
            touches.RemoveAll(t => t.phase == TouchPhase.Ended);
            for (int i = 0; i < touches.Count; i++)
                touches[i] = new Touch { fingerId = touches[i].fingerId, position = touches[i].position, phase = TouchPhase.Stationary };
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }
    }
}
