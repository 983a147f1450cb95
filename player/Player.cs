// The start: does the Unity player's part. It loads scene 0, the garage, and builds each scene that
// the game loads (the scenes are not written: the objects that the scripts look up are blank
// placeholders). It reads one command a line from standard input until the input ends or the game
// quits, runs the frames, and after each command prints a line for each object whose visible state
// changed. The commands are listed in README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using EZCameraShake;

public static class Player
{
    /// <summary>
    /// Set by Application.quitting, which fires inside Application.Quit; it stops both the command
    /// loop and the frames still left of the current command.
    /// </summary>
    static bool quit;
    static Scene shownScene;
    /// <summary>
    /// The last state printed for each object of shownScene, so that Print writes only the objects
    /// whose description differs from it.
    /// </summary>
    static Dictionary<GameObject, string> shown = new Dictionary<GameObject, string>();
    /// <summary>
    /// Commands that only set Input and so have no action; any other command that finds no action
    /// is reported as unknown.
    /// </summary>
    static readonly string[] InputCommands = { "wait", "esc", "tap", "gas" };

    static Player()
    {
        Application.quitting += () => quit = true;
    }

    public static void Main()
    {
        // Main can be run again in the same process, so the state from an earlier run is reset
        // here; Boot resets the engine's time and input.
        quit = false;
        shownScene = null;
        Engine.Boot(Build);
        Print();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // Extra spaces are ignored, so "  gas   0.5 " gives the words "gas" and "0.5".
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            int frames = 1;
            Action atStart = null;
            switch (words[0])
            {
                case "wait":
                    // With frameTime at 0.02, "wait 1.5" gives 1.5 / 0.02 = 75 frames, and "wait
                    // 0" gives none, so only Print runs.
                    frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / Engine.frameTime);
                    break;
                case "esc":
                    // Engine.Frame clears this flag at the end of the frame, so the key counts for
                    // one frame only.
                    Input.keyEscape = true;
                    break;
                case "tap":
                    Input.mouseButton = true;
                    break;
                case "gas":
                    // Unlike esc and tap, the throttle is never cleared, so it holds over later
                    // commands until another gas command changes it.
                    Input.vertical = float.Parse(words[1], CultureInfo.InvariantCulture);
                    break;
                case "crash":
                    atStart = ToCar("OnCollisionEnter", new Collision());
                    break;
                case "finish":
                    GameObject finishLine = Named("FinishLine");
                    // The message goes to the car at the start of the next frame, before any
                    // Update runs.
                    atStart = ToCar("OnTriggerEnter", finishLine == null ? null : finishLine.GetComponent<Collider>());
                    break;
                default:
                    // Any other word names a button, so "crash" in the garage, which has no MyCar,
                    // and a misspelt button both end up reported as unknown.
                    atStart = Button(words[0]);
                    break;
            }
            if (atStart == null && Array.IndexOf(InputCommands, words[0]) < 0)
            {
                Console.WriteLine("unknown here: " + words[0]);
                continue;
            }
            for (int frame = 0; frame < frames && !quit; frame++)
            {
                Engine.Frame(atStart);
                // The action runs in the first frame only; the remaining frames of a command only
                // let time pass.
                atStart = null;
            }
            Print();
        }
    }

    static void Build(int index)
    {
        // Build indexes above 6 build nothing, so such a scene loads with no objects.
        if (index == 0)
        {
            Garage();
        }
        else if (index <= 6)
        {
            Track();
        }
    }

    // Scene 0: the garage, with the shop as one of its panels.
    static void Garage()
    {
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        GameObject moneyBurst = new GameObject("DolarPatlamasi");
        // Starts hidden; Print reports it as "hidden" until a script shows it.
        moneyBurst.SetActive(false);

        GameObject garageObject = new GameObject("GarageEngine");
        garageObject.AddComponent<AudioSource>();
        GarageEngine garage = Script<GarageEngine>(garageObject);
        garage.MyCamera = camera;
        garage.DolarPatlamasi = moneyBurst;
        garage.CarHealthBar = new GameObject("CarHealthBar").AddComponent<Image>();

        GameObject shopObject = new GameObject("ShopEngine");
        shopObject.AddComponent<AudioSource>();
        ShopEngine shop = Script<ShopEngine>(shopObject);
        shop.MyCamera = camera;
        shop.DolarPatlamasi = moneyBurst;
    }

    // Scenes 1 to 6: the tracks, alike here. GameEngine comes first, so that its Start has run
    // when the car's Start shows the first lap.
    static void Track()
    {
        GameObject engineObject = new GameObject("GameEngine");
        engineObject.AddComponent<AudioSource>();
        GameEngine game = Script<GameEngine>(engineObject);
        game.CarHealthBar = new GameObject("CarHealthBar").AddComponent<Image>();

        GameObject car = new GameObject("MyCar");
        car.AddComponent<CarControlCS>();
        // Gives the finish line and the crash commands a car to send their messages to.
        car.AddComponent<Collider>();

        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraShaker>();

        new GameObject("FinishLine").AddComponent<Collider>();
    }

    // Adds a script with its sounds and sprites, blank ones named after their fields.
    static T Script<T>(GameObject o) where T : MonoBehaviour, new()
    {
        // Engine.Load runs Awake and Start only after Build returns, so the clips and sprites set
        // here are already in place when the script first runs.
        T script = o.AddComponent<T>();
        // GetFields returns public fields only; each blank clip or sprite takes its field's name,
        // so a PlayOneShot prints "sound " and that name.
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(script, new AudioClip { name = field.Name });
            }
            else if (field.FieldType == typeof(Sprite))
            {
                field.SetValue(script, new Sprite { name = field.Name });
            }
        }
        return script;
    }

    static GameObject Named(string name)
    {
        // Looks only at the active scene, takes the first exact match even if it is hidden, and
        // returns null when none matches, without making a placeholder as GameObject.Find would.
        return Array.Find(SceneManager.GetActiveScene().GetRootGameObjects(), o => o.name == name);
    }

    static Action ToCar(string message, object value)
    {
        GameObject car = Named("MyCar");
        // The car is found now, when the command is read, but the message goes out only when the
        // action runs.
        return car == null ? null : (Action)(() => car.SendMessage(message, value));
    }

    // A tap on the UI button wired to the public method of that name on a script of the scene.
    static Action Button(string method)
    {
        foreach (GameObject o in SceneManager.GetActiveScene().GetRootGameObjects())
        {
            foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>())
            {
                // DeclaredOnly skips inherited methods, and a match that takes parameters is
                // passed over so the search goes on; objects and scripts are tried in scene order.
                MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (found != null && found.GetParameters().Length == 0)
                {
                    // DoNotWrapExceptions lets an exception from the button method reach the loop
                    // as itself rather than wrapped in a TargetInvocationException.
                    return () => found.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
                }
            }
        }
        return null;
    }

    static void Print()
    {
        Scene scene = SceneManager.GetActiveScene();
        // After a scene load, the old states are dropped, so every object of the new scene is
        // printed again.
        if (scene != shownScene)
        {
            shown.Clear();
            shownScene = scene;
        }
        GameObject[] objects = scene.GetRootGameObjects();
        foreach (GameObject o in objects)
        {
            string state = Describe(o);
            string before;
            if (!shown.TryGetValue(o, out before) || before != state)
            {
                // An active object with no described component gives an empty state, so only its
                // name is printed.
                Console.WriteLine((o.name + " " + state).TrimEnd());
                shown[o] = state;
            }
        }
        // The keys are copied because entries are removed inside the loop; objects taken out by a
        // Destroy are reported as "gone".
        foreach (GameObject o in new List<GameObject>(shown.Keys))
        {
            if (Array.IndexOf(objects, o) < 0)
            {
                Console.WriteLine(o.name + " gone");
                shown.Remove(o);
            }
        }
    }

    static string Describe(GameObject o)
    {
        // A hidden object gives just "hidden", whatever its components hold.
        if (!o.activeSelf)
        {
            return "hidden";
        }
        List<string> parts = new List<string>();
        Text text;
        Image image;
        ParticleSystem particles;
        Animator animator;
        Camera camera;
        if (o.TryGetComponent(out text))
        {
            parts.Add("\"" + text.text + "\"" + (text.enabled ? "" : " off"));
        }
        if (o.TryGetComponent(out image))
        {
            Color c = image.color;
            parts.Add("fill " + Number(image.fillAmount));
            // Opaque white is the Image default and is left out; only a changed colour is printed.
            if (c.r != 1f || c.g != 1f || c.b != 1f || c.a != 1f)
            {
                parts.Add("colour " + Number(c.r) + "," + Number(c.g) + "," + Number(c.b) + "," + Number(c.a));
            }
            if (image.sprite != null)
            {
                parts.Add("sprite " + image.sprite.name);
            }
            if (!image.enabled)
            {
                parts.Add("off");
            }
        }
        if (o.TryGetComponent(out particles))
        {
            parts.Add((particles.isPlaying ? "on" : "off") + " size " + Number(particles.startSize));
        }
        if (o.TryGetComponent(out animator))
        {
            parts.Add("anim");
            foreach (AnimatorControllerParameter parameter in animator.parameters)
            {
                // Only the parameters set to true are listed; in this stub a trigger stays set
                // once fired.
                if (animator.GetBool(parameter.name))
                {
                    parts.Add(parameter.name);
                }
            }
        }
        if (o.TryGetComponent(out camera))
        {
            Vector3 p = o.transform.position;
            parts.Add("at " + Number(p.x) + "," + Number(p.y) + "," + Number(p.z));
        }
        return string.Join(" ", parts);
    }

    static string Number(float value)
    {
        // At most two decimals and always a dot: 0.333 gives "0.33", 2 gives "2", 0.5 gives "0.5".
        return value.ToString("0.##", CultureInfo.InvariantCulture);
    }
}
