// The Unity engine's stand-in, not the engine: objects, the script lifecycle, coroutines, frames and
// scene loads, only as far as the game's scripts and the example use them. It is also the player's
// screen: Engine.Report prints what became visible since the last report.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine { public IEnumerator steps; public double at; public int frame; }

        public static readonly Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static string pending;
        internal static bool building;
        static int frame;
        static double clock;
        static string sky;

        /// <summary>Runs one frame: a pending scene load, Start, Update, then the coroutines that are due.</summary>
        public static void Frame()
        {
            // A fixed 1/60 s per frame, whereas Unity's deltaTime varies from frame to frame.
            const float deltaTime = 1f / 60;
            if (pending != null) Load();
            frame++;
            clock += deltaTime;
            Time.deltaTime = deltaTime;
            Time.time = (float)clock;
            foreach (var script in Scripts())
                if (!script.started && script.gameObject.activeSelf) { script.started = true; script.Send("Start"); }
            foreach (var script in Scripts())
                if (script.started && script.gameObject.activeSelf) script.Send("Update");
            foreach (var routine in routines.Where(r => r.frame < frame && clock >= r.at - 1e-6).ToList())
            {
                routines.Remove(routine);
                Step(routine.steps);
            }
        }

        /// <summary>
        /// Only each object's own active flag is checked, not its parents', unlike Unity's
        /// activeInHierarchy, so scripts under a hidden parent still start and update.
        /// </summary>
        static List<MonoBehaviour> Scripts() =>
            Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToList();

        internal static void Step(IEnumerator steps)
        {
            if (steps.MoveNext())
                routines.Add(new Routine { steps = steps, frame = frame, at = clock + (steps.Current is WaitForSeconds wait ? wait.seconds : 0) });
        }

        static void Load()
        {
            Report(); // the old scene's last frame, such as a loading screen, is seen before it goes
            foreach (var o in Objects.ToList())
            {
                // Scripts get OnDisable but no OnDestroy, which Unity sends when a scene unloads.
                if (o.activeSelf) o.Disable();
                o.destroyed = true;
                foreach (var component in o.GetComponents<Component>()) component.destroyed = true;
            }
            Objects.Clear();
            routines.Clear();
            Console.WriteLine("scene " + pending + " loaded");
            building = true;
            SceneBuilders[pending]();
            pending = null;
            building = false;
            foreach (var o in Objects.ToList())
                if (o.activeSelf) o.Enable();
        }

        /// <summary>Prints a line for each object whose visible state changed, and the skybox colour when it changed.</summary>
        public static void Report()
        {
            foreach (var o in Objects)
            {
                var now = new List<(string key, string text)>
                {
                    ("active", o.activeSelf ? "shown" : "hidden"),
                    ("position", "position " + o.transform.position),
                    ("rotation", "rotation " + o.transform.rotation),
                };
                var components = o.GetComponents<Component>();
                for (int i = 0; i < components.Length; i++)
                    if (components[i].State is string state) now.Add((i.ToString(), state));
                var changed = now.Where(e => !o.shown.TryGetValue(e.key, out var old) || old != e.text).ToList();
                foreach (var (key, text) in changed) o.shown[key] = text;
                if (changed.Count > 0) Console.WriteLine(o.name + ": " + string.Join(", ", changed.Select(e => e.text)));
            }
            if (RenderSettings.skybox != null && RenderSettings.skybox.color.ToString() != sky)
                Console.WriteLine("skybox " + (sky = RenderSettings.skybox.color.ToString()));
        }

        internal static string Text(params float[] values) =>
            "(" + string.Join(", ", values.Select(v => (Math.Round(v, 3) + 0.0).ToString(CultureInfo.InvariantCulture))) + ")";
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        internal readonly Dictionary<string, string> shown = new Dictionary<string, string>
        {
            ["position"] = "position (0, 0, 0)", ["rotation"] = "rotation (0, 0, 0, 1)",
        };

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf && !Engine.building && component is MonoBehaviour script) script.Wake();
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            // Reaches only this object's own scripts, not those of its children, unlike Unity,
            // where activation spreads down the hierarchy.
            if (value) Enable(); else Disable();
        }

        internal void Enable()
        {
            foreach (var script in GetComponents<MonoBehaviour>()) script.Wake();
        }

        internal void Disable()
        {
            foreach (var script in GetComponents<MonoBehaviour>())
                if (script.awake && script.enabled) script.Send("OnDisable");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        /// <summary>What the player sees of this component, or null.</summary>
        internal virtual string State => null;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        internal void Wake()
        {
            if (!awake) { awake = true; Send("Awake"); }
            if (enabled) Send("OnEnable");
        }

        internal void Send(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

        /// <summary>
        /// Returns nothing instead of a Coroutine, and the routine is not tied to this script: it
        /// keeps running when the object is hidden and only a scene load ends it, whereas Unity
        /// stops it when the object is deactivated.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
    }

    public class Transform : Component
    {
        Transform parent;
        readonly List<Transform> children = new List<Transform>();
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

        public void Rotate(Vector3 eulers) => localRotation *= Quaternion.Euler(eulers);

        public void SetParent(Transform newParent)
        {
            var (worldPosition, worldRotation) = (position, rotation);
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
        }

        public Transform GetChild(int index) => children[index];
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene at the start of the next frame, as Unity completes a load in the next frame.</summary>
        public static void LoadScene(string sceneName)
        {
            if (Engine.SceneBuilders.ContainsKey(sceneName)) Engine.pending = sceneName;
            else Console.WriteLine("error: scene '" + sceneName + "' is not in the build");
        }
    }
}
