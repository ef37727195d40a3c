// Plain stand-in for the Unity engine: only the members that the scripts in src/ call, and Host,
// through which the console player in stubs/Player builds scenes and runs frames, taps and keys.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// Only a GameObject is accepted here, and a component passed in fails the cast, whereas
        /// Unity keeps the component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) {
            ((GameObject)target).kept = true;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public override bool Equals(object other) {
            return other is Object o && this == o;
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject { get { return this; } }

        public GameObject(string name, params Type[] components) {
            this.name = name;
            // Transform is not a component here, so GetComponent<Transform>() gives null, unlike
            // Unity.
            transform = new Transform { gameObject = this };
            Host.objects.Add(this);
            foreach (Type type in components) {
                AddComponent(type);
            }
        }

        public bool activeInHierarchy {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public Component AddComponent(Type type) {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            // While Host.building is set, Awake and OnEnable wait until Load wakes the scene,
            // unlike Unity, which runs them as soon as an active object gets the component.
            if (!Host.building && activeInHierarchy) {
                Host.Wake(component);
            }
            return component;
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>() where T : class {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Deactivating sends no OnDisable here, unlike Unity; only a change from inactive to
        /// active wakes the object and its active children.
        /// </summary>
        public void SetActive(bool value) {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (!wasActive && activeInHierarchy && !Host.building) {
                Host.Activate(this);
            }
        }

        /// <summary>
        /// A method that no component has is skipped silently, whereas Unity's SendMessage by
        /// default logs an error when a message has no receiver.
        /// </summary>
        public void SendMessage(string methodName) {
            foreach (Component component in components.ToArray()) {
                Host.Send(component, methodName);
            }
        }

        public static GameObject Find(string name) {
            return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Transform {
        public GameObject gameObject;
        public Transform parent;
        public Vector3 localPosition;
    }

    public class Component : Object {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : class {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component {
        /// <summary>
        /// A plain field: changing it sends no OnEnable or OnDisable, unlike Unity's property; it
        /// only gates OnEnable on waking and Start, Update and OnGUI in Frame.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        public void Invoke(string methodName, float time) {
            Host.invokes.Add((this, methodName, Time.time + time));
        }
    }

    /// <summary>
    /// The host's side of the engine: the scene's objects, message sending, frames and loads.
    /// </summary>
    public static class Host {
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>Set by the player: builds the named scene's objects and answers its index.</summary>
        public static Func<string, int> BuildScene;
        public static bool quit;
        internal static bool building;
        internal static string levelToLoad;
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static long frames;

        internal static void Send(Component component, string methodName, params object[] args) {
            Type type = component.GetType();
            if (!methods.TryGetValue((type, methodName), out MethodInfo method)) {
                method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null && method.GetParameters().Length != args.Length) {
                    method = null;
                }
                methods[(type, methodName)] = method;
            }
            if (method != null) {
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }

        internal static void Wake(Component component) {
            if (!component.awoken) {
                component.awoken = true;
                Send(component, "Awake");
            }
            if (!(component is Behaviour behaviour) || behaviour.enabled) {
                Send(component, "OnEnable");
            }
        }

        internal static void Activate(GameObject go) {
            foreach (Component component in go.components.ToArray()) {
                Wake(component);
            }
            foreach (GameObject child in objects.Where(o => o.transform.parent == go.transform && o.activeSelf).ToList()) {
                Activate(child);
            }
        }

        static bool Runs(Component component) {
            return !component.destroyed && component.gameObject.activeInHierarchy && (!(component is Behaviour behaviour) || behaviour.enabled);
        }

        /// <summary>Runs one frame of 1/30 s of game time, then the load that it asked for.</summary>
        public static void Frame() {
            frames++;
            Time.deltaTime = 1f / 30f;
            Time.time = frames / 30f;
            List<Component> all = objects.SelectMany(o => o.components).ToList();
            foreach (Component component in all.Where(c => !c.started && Runs(c))) {
                component.started = true;
                Send(component, "Start");
            }
            foreach (Component component in all.Where(c => c.started && Runs(c))) {
                Send(component, "Update");
            }
            // A small margin keeps float rounding of the clock from putting a call off a frame.
            foreach (var call in invokes.Where(i => i.time <= Time.time + 0.0001f).OrderBy(i => i.time).ToList()) {
                invokes.Remove(call);
                if (!call.target.destroyed) {
                    Send(call.target, call.method);
                }
            }
            // OnGUI runs once per frame here, after Update and the due Invoke calls, while Unity
            // calls it for each GUI event, at least layout and repaint.
            foreach (Component component in all.Where(Runs)) {
                Send(component, "OnGUI");
            }
            Input.held = null;
            GUI.pressed = null;
            if (levelToLoad != null) {
                string scene = levelToLoad;
                levelToLoad = null;
                Load(scene);
            }
        }

        /// <summary>
        /// Destroys every object that DontDestroyOnLoad did not keep, builds the scene, wakes its
        /// active objects, then tells every active object that the level was loaded.
        /// </summary>
        public static void Load(string scene) {
            foreach (GameObject go in objects.Where(o => !o.kept).ToList()) {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
                objects.Remove(go);
            }
            invokes.RemoveAll(i => i.target.destroyed);
            Application.loadedLevelName = scene;
            int first = objects.Count;
            building = true;
            int level;
            try {
                level = BuildScene(scene);
            }
            finally {
                building = false;
            }
            foreach (GameObject go in objects.Skip(first).ToList()) {
                foreach (Component component in go.components.ToArray()) {
                    if (!component.awoken && go.activeInHierarchy) {
                        Wake(component);
                    }
                }
            }
            foreach (Component component in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList()) {
                Send(component, "OnLevelWasLoaded", level);
            }
        }

        /// <summary>Holds the key for the next frame.</summary>
        public static void Key(KeyCode key) {
            Input.held = key;
        }

        /// <summary>Presses the GUI control with this text in the next frame; false when none was drawn.</summary>
        public static bool Gui(string text) {
            GUI.pressed = text;
            GUI.answered = false;
            Frame();
            return GUI.answered;
        }
    }

    public static class Application {
        public static string loadedLevelName { get; internal set; }
        public static int targetFrameRate { get; set; }

        public static void LoadLevel(string name) {
            Host.levelToLoad = name;
        }

        public static void Quit() {
            Host.quit = true;
        }
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode {
        Escape
    }

    public static class Input {
        internal static KeyCode? held;

        public static bool GetKey(KeyCode key) {
            return held == key;
        }
    }

    public struct Rect {
        /// <summary>
        /// The values are dropped, so GUI controls here are found by their text alone.
        /// </summary>
        public Rect(float x, float y, float width, float height) {
        }
    }

    public static class GUI {
        internal static string pressed;
        internal static bool answered;

        static bool Pressed(string text) {
            answered |= text == pressed;
            return text == pressed;
        }

        public static bool Button(Rect position, string text) {
            return Pressed(text);
        }

        public static bool Toggle(Rect position, bool value, string text) {
            return Pressed(text) ? !value : value;
        }
    }

    public static class Screen {
        /// <summary>
        /// Fixed at 1136 by 640 and settable here, while Unity's Screen.width and height report the
        /// real screen and cannot be set.
        /// </summary>
        public static int width { get; set; } = 1136;
        public static int height { get; set; } = 640;
    }

    /// <summary>Saved settings; the player loads them from a file and saves them back.</summary>
    public static class PlayerPrefs {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string path;

        public static int GetInt(string key, int defaultValue) {
            return values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value) {
            values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue) {
            return values.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
        }

        public static void SetFloat(string key, float value) {
            values[key] = value;
        }

        public static bool HasKey(string key) {
            return values.ContainsKey(key);
        }

        public static void DeleteAll() {
            values.Clear();
        }

        /// <summary>Reads the file, lines of key, type and value split by tabs, if it exists.</summary>
        public static void Load(string file) {
            path = file;
            values.Clear();
            foreach (string[] line in File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')) : new string[0][]) {
                values[line[0]] = line[1] == "int" ? int.Parse(line[2], CultureInfo.InvariantCulture) : (object)float.Parse(line[2], CultureInfo.InvariantCulture);
            }
        }

        public static void Save() {
            File.WriteAllLines(path, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : "float") + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
        }
    }

    public static class Random {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) {
            return random.Next(min, max);
        }

        public static float Range(float min, float max) {
            // NextDouble stays below 1, so max itself never comes back, unlike Unity's float
            // Range, which can return max.
            return min + (float)random.NextDouble() * (max - min);
        }

        public static float value {
            get { return (float)random.NextDouble(); }
        }
    }

    public static class Mathf {
        public static float Lerp(float a, float b, float t) {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        public static float Min(float a, float b) {
            return Math.Min(a, b);
        }

        public static int RoundToInt(float f) {
            return (int)Math.Round(f);
        }
    }

    public struct Color {
        public float r, g, b, a;

        public static Color black {
            get { return new Color { a = 1f }; }
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Touch {
    }

    /// <summary>Placeholder: the game's art is missing, so a texture is only its name.</summary>
    public class Texture2D : Object {
    }

    /// <summary>Placeholder: there is no sound device, so a clip is only its name.</summary>
    public class AudioClip : Object {
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Play only sets isPlaying, which stays true until Stop even for a clip that does not
        /// loop, unlike Unity, where it turns false when such a clip ends.
        /// </summary>
        public void Play() {
            isPlaying = true;
        }

        public void Stop() {
            isPlaying = false;
        }
    }

    public class AudioListener : Behaviour {
    }

    public static class Resources {
        public static void UnloadUnusedAssets() {
        }
    }
}
