// Stand-in for the Unity engine's core: objects, components, message methods found by name, the frame
// loop with timers and coroutines, scenes, time, input and PlayerPrefs. There is no renderer: the host
// builds each scene in code, runs frames and prints what the engine reports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// The host's entry: the scene list in build order, the builder that makes a scene by name, one frame
    /// at a time, and what a player sees or hears.
    /// </summary>
    public static class Engine
    {
        public static List<string> Scenes = new List<string>();
        public static Action<string> BuildScene;
        public static Action<string> Output;
        public static List<string> Log = new List<string>();

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Timer> timers = new List<Timer>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool building;
        internal static string pendingLevel;

        public static void Report(string line)
        {
            Log.Add(line);
            if (Output != null)
                Output(line);
        }

        /// <summary>Ends the scene's objects (all but DontDestroyOnLoad ones) and builds the named one.</summary>
        public static void LoadScene(string name)
        {
            pendingLevel = null;
            foreach (GameObject go in objects.ToList())
                if (go.transform.parent == null && !go.persistent)
                    Object.Destroy(go);
            Application.loadedLevelName = name;
            // A name not in Scenes gives loadedLevel -1 and is still handed to the host's builder,
            // where Unity refuses to load a scene that is not in the build settings.
            Application.loadedLevel = Scenes.IndexOf(name);
            Report("scene " + name);
            int first = objects.Count;
            building = true;
            try
            {
                if (BuildScene != null)
                    BuildScene(name);
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.Skip(first).Where(g => g.transform.parent == null).ToList())
                if (go.activeSelf)
                    go.Activate();
        }

        /// <summary>
        /// One frame runs Start, Update, Invoke timers, coroutines, LateUpdate and end-of-frame
        /// coroutines. Unlike Unity, there is no FixedUpdate, physics or rendering step, so code in
        /// FixedUpdate never runs.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Active<MonoBehaviour>())
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    b.Send("Start");
                }
            foreach (MonoBehaviour b in Active<MonoBehaviour>())
                if (b.started && b.isActiveAndEnabled)
                    b.Send("Update");
            foreach (Timer t in timers.ToList())
                t.Run();
            Coroutine.ResumeAll(false);
            foreach (MonoBehaviour b in Active<MonoBehaviour>())
                if (b.started && b.isActiveAndEnabled)
                    b.Send("LateUpdate");
            Coroutine.ResumeAll(true);
            Input.EndFrame();
            if (pendingLevel != null)
                LoadScene(pendingLevel);
        }

        /// <summary>Ends every object, persistent ones too, and puts time back: a new start for the host.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
                if (go.transform.parent == null)
                    Object.Destroy(go);
            timers.Clear();
            coroutines.Clear();
            pendingLevel = null;
            Time.time = 0;
            Time.timeScale = 1;
            Log.Clear();
        }

        /// <summary>A tap on the object: mouse messages reach it unless its collider is off.</summary>
        public static void Click(GameObject target)
        {
            // No raycast is made, and an object without any collider still gets the tap, where
            // Unity sends mouse messages only to a collider under the pointer.
            Collider collider = target.GetComponent<Collider>();
            if (collider != null && !collider.enabled)
                return;
            target.SendMessage("OnMouseDown");
            target.SendMessage("OnMouseUpAsButton");
        }

        internal static List<T> Active<T>() where T : Component
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
        }
    }

    public class Object
    {
        internal bool destroyed;
        string ownName;

        public string name
        {
            get { return this is Component c && !ReferenceEquals(c.gameObject, null) ? c.gameObject.name : ownName; }
            set
            {
                if (this is Component c && !ReferenceEquals(c.gameObject, null))
                    c.gameObject.name = value;
                else
                    ownName = value;
            }
        }

        /// <summary>
        /// Destruction is immediate here: the object compares equal to null as soon as this
        /// returns, where Unity waits until the end of the current frame. Only OnDisable is sent,
        /// never OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null)
                return;
            if (obj is GameObject go)
                go.End();
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b && b.awoken && b.isActiveAndEnabled)
                    b.Send("OnDisable");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
                obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            while (go.transform.parent != null)
                go = go.transform.parent.gameObject;
            go.persistent = true;
        }

        /// <summary>
        /// Only a GameObject can be copied, and any other Object fails the cast, where Unity's
        /// Instantiate accepts any Object.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = GameObject.Clone((GameObject)original, null, new Dictionary<Object, Object>());
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeSelf && !Engine.building)
                copy.Activate();
            return copy;
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        internal virtual void OnCloned()
        {
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
                return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        /// <summary>
        /// Gives the name alone, where Unity adds the type in brackets.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool persistent;
        bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == active)
                return;
            bool was = activeInHierarchy;
            active = value;
            if (Engine.building || destroyed)
                return;
            if (!was && activeInHierarchy)
                Activate();
            else if (was && !activeInHierarchy)
                Deactivate();
        }

        internal void Activate()
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                if (activeInHierarchy && !b.destroyed)
                    b.Wake();
            foreach (Transform child in transform.children.ToList())
                if (child.gameObject.activeInHierarchy)
                    child.gameObject.Activate();
        }

        void Deactivate()
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                if (b.awoken && b.enabled && !b.destroyed)
                    b.Send("OnDisable");
            foreach (Transform child in transform.children.ToList())
                if (child.gameObject.activeSelf)
                    child.gameObject.Deactivate();
        }

        internal void End()
        {
            if (destroyed)
                return;
            if (activeInHierarchy)
                Deactivate();
            foreach (Transform child in transform.children.ToList())
                child.gameObject.End();
            foreach (Component c in components)
                c.destroyed = true;
            destroyed = true;
            if (transform.parent != null)
                transform.parent.children.Remove(transform);
            Engine.objects.Remove(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (!Engine.building && activeInHierarchy && c is MonoBehaviour b)
                b.Wake();
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>(false).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children)
                child.gameObject.Collect(found, includeInactive);
        }

        /// <summary>
        /// A method that no component has is skipped silently, where Unity by default logs that the
        /// message has no receiver. Methods with more than one parameter are never found.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                b.Send(methodName, value);
        }

        /// <summary>
        /// Compares whole names only, where Unity also reads a slash in the name as a path through
        /// parents.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        /// <summary>Copies a hierarchy, pointing the copies' references inside it at the copies.</summary>
        internal static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.active = original.active;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components.Skip(1))
            {
                Component cc = (Component)c.Copy();
                cc.gameObject = copy;
                cc.OnCloned();
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in original.transform.children)
                Clone(child.gameObject, copy.transform, map);
            if (parent == null)
                foreach (Component cc in copy.GetComponentsInChildren<Component>(true))
                    Remap(cc, map);
            return copy;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name.Contains("<gameObject>"))
                        continue;
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object mapped))
                        f.SetValue(c, mapped);
                    else if (value is Object[] array && f.FieldType.GetElementType().IsSubclassOf(typeof(Object)))
                    {
                        Array copy = Array.CreateInstance(f.FieldType.GetElementType(), array.Length);
                        for (int i = 0; i < array.Length; i++)
                            copy.SetValue(array[i] != null && map.TryGetValue(array[i], out mapped) ? mapped : array[i], i);
                        f.SetValue(c, copy);
                    }
                }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled)
                    return;
                isEnabled = value;
                if (this is MonoBehaviour b && b.awoken && gameObject.activeInHierarchy && !Engine.building)
                    b.Send(value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled { get { return isEnabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (enabled && gameObject.activeInHierarchy && !destroyed)
                Send("OnEnable");
        }

        internal override void OnCloned()
        {
            awoken = false;
            started = false;
        }

        /// <summary>Calls a message method by name, private ones and those of base classes too.</summary>
        internal void Send(string methodName, object value = null)
        {
            if (destroyed)
                return;
            MethodInfo m = Find(GetType(), methodName);
            if (m == null)
                return;
            try
            {
                m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static MethodInfo Find(Type type, string methodName)
        {
            if (methods.TryGetValue((type, methodName), out MethodInfo found))
                return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
            methods[(type, methodName)] = found;
            return found;
        }

        public void Invoke(string methodName, float time)
        {
            Engine.timers.Add(new Timer { owner = this, method = methodName, due = Time.time + time, repeat = -1 });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.timers.Add(new Timer { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.timers.RemoveAll(t => t.owner == this && t.method == methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Coroutine.Start(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Coroutine.Start(this, (IEnumerator)Find(GetType(), methodName).Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this && c.name == methodName))
                c.done = true;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    internal class Timer
    {
        public MonoBehaviour owner;
        public string method;
        public float due;
        public float repeat;

        public void Run()
        {
            if (owner.destroyed)
                Engine.timers.Remove(this);
            else if (due <= Time.time)
            {
                if (repeat < 0)
                    Engine.timers.Remove(this);
                else
                    due += repeat;
                owner.Send(method);
            }
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>
    /// A running coroutine; it waits on null, WaitForSeconds, WaitForEndOfFrame or another Coroutine. A WWW has
    /// ended before it is yielded, so it waits one frame like null.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string name;
        internal bool done;
        IEnumerator routine;
        object wait;
        float due;
        int stepFrame;
        bool steppedAtEnd;

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
            c.Step(false);
            if (!c.done)
                Engine.coroutines.Add(c);
            return c;
        }

        void Step(bool atEnd)
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            wait = routine.Current;
            stepFrame = Time.frameCount;
            steppedAtEnd = atEnd;
            if (wait is WaitForSeconds w)
                due = Time.time + w.seconds;
        }

        bool Ready(bool atEnd)
        {
            if (wait is WaitForEndOfFrame)
                return atEnd && !(stepFrame == Time.frameCount && steppedAtEnd);
            if (atEnd || stepFrame == Time.frameCount)
                return false;
            if (wait is WaitForSeconds)
                return Time.time >= due;
            if (wait is Coroutine c)
                return c.done;
            return true;
        }

        internal static void ResumeAll(bool atEnd)
        {
            foreach (Coroutine c in Engine.coroutines.ToList())
            {
                if (!c.done && (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy))
                    c.done = true;
                if (!c.done && c.Ready(atEnd))
                    c.Step(atEnd);
                if (c.done)
                    Engine.coroutines.Remove(c);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard error instead of Unity's console and log file.
        /// </summary>
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
        public static int frameCount;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        /// <summary>The data folder: the GAME_DATA setting, or ./data.</summary>
        public static string persistentDataPath
        {
            get { return Environment.GetEnvironmentVariable("GAME_DATA") ?? Path.Combine(Environment.CurrentDirectory, "data"); }
        }

        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }

        public static void LoadLevel(int index)
        {
            LoadLevel(Engine.Scenes[index]);
        }

        /// <summary>
        /// Only reports the address to the host, and no browser opens, unlike Unity.
        /// </summary>
        public static void OpenURL(string url)
        {
            Engine.Report("open " + url);
        }
    }

    /// <summary>Kept in PlayerPrefs.json under the data folder; every change is written at once.</summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (path != file)
                {
                    file = path;
                    values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            // Ints and strings share one map, so an int read of a key set with SetString parses
            // its text and throws on a non-number, where Unity keeps the two types apart.
            return Values.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString();
            Save();
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void Save()
        {
            string text = JsonSerializer.Serialize(Values);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }
    }

    /// <summary>
    /// Only these keys exist; Unity's enum has many more.
    /// </summary>
    public enum KeyCode
    {
        None,
        Space,
        UpArrow,
        DownArrow
    }

    /// <summary>Answers what the host set for the current frame; the "down" and "up" sets last one frame.</summary>
    public static class Input
    {
        public static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool[] mouseHeld = new bool[3];
        public static bool[] mouseDown = new bool[3];
        public static bool[] mouseUp = new bool[3];
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetMouseButton(int button) { return mouseHeld[button]; }
        public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
        public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }
        /// <summary>
        /// Only Jump, read from Space, is known, and every other name gives false, where Unity
        /// throws for a button not set up in its input settings.
        /// </summary>
        public static bool GetButtonDown(string buttonName) { return buttonName == "Jump" && keysDown.Contains(KeyCode.Space); }

        internal static void EndFrame()
        {
            keysDown.Clear();
            Array.Clear(mouseDown);
            Array.Clear(mouseUp);
        }
    }

    public enum TouchScreenKeyboardType
    {
        Default,
        NumberPad
    }

    /// <summary>The host sets text and done, as a player typing on the device's keyboard.</summary>
    public class TouchScreenKeyboard
    {
        public string text;
        public bool done;

        /// <summary>
        /// Reports the placeholder and ignores the keyboard type, autocorrection, multiline, secure
        /// and alert arguments, which shape Unity's keyboard.
        /// </summary>
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
        {
            Engine.Report("keyboard " + textPlaceholder);
            return new TouchScreenKeyboard { text = text };
        }
    }
}
