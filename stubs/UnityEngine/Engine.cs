// A stand-in for the Unity engine, not the engine: the frame loop, scenes, input and GUI buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The host's side: it registers what each scene name holds and runs the frames.
    public static class Engine
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static List<GameObject> scene = new List<GameObject>();
        public static List<string> buttons = new List<string>();
        internal static List<Object> destroyed = new List<Object>();
        internal static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        internal static string activeScene, loading;

        internal static IEnumerable<GameObject> Active()
        {
            return scene.Where(g => g.activeSelf);
        }

        // One frame with these keys held and, at most, a click at a GUI pixel (origin top-left).
        public static void Frame(float deltaTime, KeyCode[] keys, Vector3? click)
        {
            Time.deltaTime = deltaTime;
            Input.before = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            GUI.click = click;
            buttons.Clear();
            var scripts = Active().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts)
            {
                if (started.Add(script))
                {
                    Call(script, "Start");
                }
            }
            var colliders = Active().Select(g => g.GetComponent<Collider2D>()).Where(c => c != null && c.enabled).ToList();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    GameObject a = colliders[i].gameObject, b = colliders[j].gameObject;
                    // Two objects touch when their centres are less than 1 unit apart, checked
                    // once a frame before Update. Unlike Unity, no Rigidbody2D or collider shape
                    // is involved.
                    if ((a.transform.position - b.transform.position).magnitude < 1.0f)
                    {
                        Touch(a, b);
                        Touch(b, a);
                    }
                }
            }
            scripts.ForEach(s => Call(s, "Update"));
            scripts.ForEach(s => Call(s, "OnGUI"));
            EndFrame();
        }

        static void Touch(GameObject self, GameObject other)
        {
            foreach (var script in self.components.OfType<MonoBehaviour>())
            {
                Call(script, "OnCollisionStay2D", new Collision2D { gameObject = other });
            }
        }

        // Finds the method by name on the script's own class; an exception goes to standard error.
        static void Call(MonoBehaviour script, string name, params object[] args)
        {
            var method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || !script.gameObject.activeSelf)
            {
                return;
            }
            try
            {
                method.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(script.GetType().Name + "." + name + ": " + e.InnerException);
            }
        }

        // Destroys, then a pending scene load: every object goes and the named scene is built.
        public static void EndFrame()
        {
            destroyed.ForEach(o => scene.Remove(o as GameObject));
            destroyed.Clear();
            if (loading != null)
            {
                scene.Clear();
                started.Clear();
                activeScene = loading;
                loading = null;
                scenes[activeScene]();
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 800 by 600, unlike Unity, where these follow the window.
        /// </summary>
        public static int width => 800;
        public static int height => 600;
    }

    public enum KeyCode
    {
        A, D, S, W, Space
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = held;

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        // Only in the frame the key goes down.
        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !before.Contains(key);
        }
    }

    public static class GUI
    {
        internal static Vector3? click;

        // True in the frame a click falls inside position.
        public static bool Button(Rect position, string text)
        {
            Engine.buttons.Add(text);
            return click is Vector3 c && c.x >= position.x && c.x < position.x + position.width
                && c.y >= position.y && c.y < position.y + position.height;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Engine.loading = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }
    }
}
