// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): plain
// objects and components with no rendering, only the members that the game's scripts and the player
// call. Scenes are not written: an object that a script looks up and the scene has not got is made
// as a blank placeholder, and so is an engine component that a script asks an object for. Engine
// (at the end) is the frame loop that the Unity player runs; player/ drives it. What a phone would
// play or do (a sound, a URL, quitting, a scene loading) is written as a line to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // The prefabs here are blank, so a copy is a new blank object of the same name.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            return copy;
        }

        public static void Destroy(GameObject obj, float t = 0f)
        {
            Engine.Destroy(obj, t);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            List<GameObject> objects = Engine.scene.objects;
            GameObject found = objects.Find(o => o.name == name && o.activeSelf);
            if (found == null && !objects.Exists(o => o.name == name))
            {
                found = new GameObject(name);
            }
            return found;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return Attach(new T());
        }

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // An engine component that the object has not got is added blank; a script is not.
        public T GetComponent<T>() where T : Component
        {
            T component;
            if (!TryGetComponent(out component) && !typeof(MonoBehaviour).IsAssignableFrom(typeof(T)))
            {
                component = Attach(Activator.CreateInstance<T>());
            }
            return component;
        }

        // Placeholders have no children, so an object stands in for its own child.
        public T GetComponentInChildren<T>() where T : Component
        {
            return GetComponent<T>();
        }

        public bool TryGetComponent<T>(out T component) where T : Component
        {
            T[] found = GetComponents<T>();
            component = found.Length > 0 ? found[0] : null;
            return component != null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T)
                {
                    found.Add((T)component);
                }
            }
            return found.ToArray();
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
            {
                Engine.Call(script, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localEulerAngles;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(routine);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound " + clip.name);
        }
    }

    // With no rendering, the screen is laid flat in front of the camera, one unit a pixel.
    public class Camera : Behaviour
    {
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + position;
        }
    }

    public class Collider : Component { }

    public class Collision { }

    public class ParticleSystem : Component
    {
        public float startSize = 1f;
        public bool isPlaying;

        public bool isStopped
        {
            get { return !isPlaying; }
        }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AnimatorControllerParameter
    {
        public string name;
    }

    // There is no animator controller to consume a trigger, so a trigger stays set.
    public class Animator : Behaviour
    {
        Dictionary<string, bool> values = new Dictionary<string, bool>();

        public AnimatorControllerParameter[] parameters
        {
            get
            {
                List<AnimatorControllerParameter> list = new List<AnimatorControllerParameter>();
                foreach (string key in values.Keys)
                {
                    list.Add(new AnimatorControllerParameter { name = key });
                }
                return list.ToArray();
            }
        }

        public void SetBool(string name, bool value)
        {
            values[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            values.TryGetValue(name, out value);
            return value;
        }

        public void SetTrigger(string name)
        {
            values[name] = true;
        }
    }

    // Kept in a plain text file, a "key=value" line each, so that a saved game outlives the program.
    // The file is the one that the environment variable PLAYERPREFS_FILE names, else
    // playerprefs.txt in the current folder. A missing key reads as 0.
    public static class PlayerPrefs
    {
        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; }
        }

        static Dictionary<string, string> Load()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            if (File.Exists(FilePath))
            {
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0)
                    {
                        values[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                    }
                }
            }
            return values;
        }

        static string Get(string key)
        {
            string value;
            Load().TryGetValue(key, out value);
            return value;
        }

        static void Set(string key, string value)
        {
            Dictionary<string, string> values = Load();
            values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(FilePath, lines);
        }

        public static int GetInt(string key)
        {
            int value;
            int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return value;
        }

        public static float GetFloat(string key)
        {
            float value;
            float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime
        {
            get { return Engine.frameTime * timeScale; }
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp(t, 0f, 1f);
        }

        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Clamp(float value, float min, float max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return current < target ? Math.Min(current + maxDelta, target) : Math.Max(current - maxDelta, target);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }

        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public enum KeyCode { Escape }

    // The player sets what the phone's keys, touch and the car's throttle give; keyEscape and
    // mouseButton last one frame.
    public static class Input
    {
        public static bool keyEscape;
        public static bool mouseButton;
        public static float vertical;
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key)
        {
            return key == KeyCode.Escape && keyEscape;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseButton;
        }

        public static float GetAxis(string axisName)
        {
            return axisName == "Vertical" ? vertical : 0f;
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            Console.WriteLine("quit");
            if (quitting != null)
            {
                quitting();
            }
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }
    }

    // The Unity player's loop. A loaded scene's scripts all get Awake, then all get Start. Each
    // frame then calls Update on the enabled scripts of active objects, resumes the coroutines whose
    // wait is over (in time scaled by Time.timeScale), carries out the Destroys that are due and, at
    // its end, loads the scene that SceneManager.LoadScene asked for, built by sceneBuilder.
    public static class Engine
    {
        class Routine
        {
            public IEnumerator body;
            public double resumeAt;
        }

        public const float frameTime = 0.02f;
        internal static Scene scene = new Scene();
        static Action<int> sceneBuilder;
        static int sceneToLoad = -1;
        static double now;
        static List<Routine> routines = new List<Routine>();
        static List<KeyValuePair<double, GameObject>> destroys = new List<KeyValuePair<double, GameObject>>();

        // Starts the game afresh on scene 0.
        public static void Boot(Action<int> builder)
        {
            sceneBuilder = builder;
            now = 0;
            Time.timeScale = 1f;
            Input.keyEscape = Input.mouseButton = false;
            Input.vertical = 0f;
            Load(0);
        }

        public static void Frame(Action atStart)
        {
            now += Time.deltaTime;
            if (atStart != null)
            {
                atStart();
            }
            foreach (GameObject o in scene.objects.ToArray())
            {
                foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>())
                {
                    if (o.activeSelf && script.enabled)
                    {
                        Call(script, "Update");
                    }
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (now >= routine.resumeAt - 1e-6)
                {
                    Step(routine);
                }
            }
            foreach (KeyValuePair<double, GameObject> due in destroys.ToArray())
            {
                if (now >= due.Key - 1e-6)
                {
                    destroys.Remove(due);
                    scene.objects.Remove(due.Value);
                }
            }
            Input.keyEscape = Input.mouseButton = false;
            if (sceneToLoad >= 0)
            {
                Load(sceneToLoad);
            }
        }

        internal static void LoadScene(int index)
        {
            sceneToLoad = index;
        }

        static void Load(int index)
        {
            sceneToLoad = -1;
            scene = new Scene { buildIndex = index };
            routines.Clear();
            destroys.Clear();
            Console.WriteLine("load scene " + index);
            sceneBuilder(index);
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject o in scene.objects.ToArray())
            {
                scripts.AddRange(o.GetComponents<MonoBehaviour>());
            }
            scripts.ForEach(script => Call(script, "Awake"));
            scripts.ForEach(script => Call(script, "Start"));
        }

        internal static void Call(MonoBehaviour script, string method, params object[] args)
        {
            MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found != null && found.GetParameters().Length == args.Length)
            {
                found.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }

        // A coroutine runs at once up to its first yield, as in Unity.
        internal static void StartCoroutine(IEnumerator body)
        {
            Step(new Routine { body = body });
        }

        static void Step(Routine routine)
        {
            routines.Remove(routine);
            if (routine.body.MoveNext())
            {
                WaitForSeconds wait = routine.body.Current as WaitForSeconds;
                routine.resumeAt = now + (wait != null ? wait.seconds : 0f);
                routines.Add(routine);
            }
        }

        internal static void Destroy(GameObject obj, float t)
        {
            destroys.Add(new KeyValuePair<double, GameObject>(now + t, obj));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1f;
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);

        // Sizes are not kept: nothing is drawn.
        public void SetNativeSize() { }
    }

    public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public int buildIndex;
        internal List<GameObject> objects = new List<GameObject>();

        public GameObject[] GetRootGameObjects()
        {
            return objects.ToArray();
        }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.LoadScene(sceneBuildIndex);
        }

        public static Scene GetActiveScene()
        {
            return Engine.scene;
        }
    }
}
