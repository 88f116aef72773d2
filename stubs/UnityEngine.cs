// Stand-in for the Unity engine, which is not on this machine: plain objects in one in-memory scene,
// no rendering, no physics engine. A host builds the objects in code and drives them with Engine.Frame,
// GameObject.SendMessage and Input.SetKey, as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => default;
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public enum KeyCode { UpArrow, DownArrow, X }
    public enum ForceMode { Acceleration }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        public static GameObject Instantiate(GameObject original) => Instantiate(original, original.transform.position, Quaternion.identity);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform = (Transform)original.transform.MemberwiseClone();
            copy.transform.gameObject = copy;
            copy.transform.position = position;
            // Unlike Unity, the components are shallow member copies: references they hold to the
            // original's objects are not moved over to the copy, and no Awake or OnEnable runs.
            foreach (var c in original.components)
            {
                var cc = (Component)c.MemberwiseClone();
                cc.gameObject = copy;
                copy.components.Add(cc);
            }
            return copy;
        }

        public static void Destroy(Object o)
        {
            // Unity defers destruction to the end of the frame; here the object counts as gone at
            // once, and a destroyed component stays in its GameObject's list, so GetComponent and
            // SendMessage still reach it.
            o.destroyed = true;
            if (o is GameObject go)
            {
                Engine.objects.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        // Calls the method of that name, public or private, on each component, as the engine delivers its messages.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToList())
            {
                var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // Unity reports an error when no component has the method; here a missing receiver
                // is skipped without a word.
                m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        // Objects have no parents here, so the local position is the position.
        public Vector3 localPosition { get => position; set => position = value; }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // The host's side of the engine: the scene's objects, and one frame at a time.
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static List<(MonoBehaviour owner, IEnumerator routine, float wait)> waiting = new List<(MonoBehaviour, IEnumerator, float)>();

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((owner, routine, (routine.Current as WaitForSeconds)?.seconds ?? 0));
        }

        public static void Frame(float deltaTime)
        {
            // Unity scales deltaTime by timeScale, so a timeScale of 0 stops it; here deltaTime
            // and the WaitForSeconds countdowns ignore timeScale.
            Time.deltaTime = deltaTime;
            var due = waiting;
            waiting = new List<(MonoBehaviour, IEnumerator, float)>();
            // Unlike Unity, a frame never calls Awake, OnEnable or Start, so the host sends Start
            // itself before the first frame.
            foreach (var o in objects.ToList())
                if (o && o.activeSelf)
                    o.SendMessage("Update");
            Input.pressed.Clear();
            foreach (var (owner, routine, wait) in due)
            {
                if (!owner)
                    continue;
                if (wait - deltaTime > 0)
                    waiting.Add((owner, routine, wait - deltaTime));
                else
                    Resume(owner, routine);
            }
        }
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
    }

    public class Rigidbody : Component
    {
        public float maxAngularVelocity = 7;
        public Vector3 angularVelocity;

        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            // Unity applies torque in its fixed physics step with angular drag, 0.05 by default;
            // here torque times deltaTime is added at once, with no drag, and only
            // maxAngularVelocity limits it.
            var v = new Vector3(angularVelocity.x + torque.x * Time.deltaTime, angularVelocity.y + torque.y * Time.deltaTime, angularVelocity.z + torque.z * Time.deltaTime);
            var length = (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
            var scale = length > maxAngularVelocity ? maxAngularVelocity / length : 1;
            angularVelocity = new Vector3(v.x * scale, v.y * scale, v.z * scale);
        }
    }

    public class Shader
    {
        static Dictionary<string, int> ids = new Dictionary<string, int>();

        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out var id))
                ids[name] = id = ids.Count + 1;
            return id;
        }
    }

    public class Material : Object
    {
        Dictionary<int, float> floats = new Dictionary<int, float>();
        public void SetFloat(int id, float value) => floats[id] = value;
        public float GetFloat(int id) => floats.TryGetValue(id, out var value) ? value : 0;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    // Each controller of the scripts leads a trigger to the state of the same name.
    public class Animator : Component
    {
        string state = "";
        /// <summary>
        /// In Unity a trigger changes the state only through a transition when the animator next
        /// updates; here the state changes at once and no trigger is kept.
        /// </summary>
        public void SetTrigger(string name) => state = name;
        public void ResetTrigger(string name) { }
        public void Play(string stateName) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        // For the host: a key goes down or up; a key that goes down counts as pressed until the end of the next frame.
        public static void SetKey(KeyCode key, bool down)
        {
            if (down && held.Add(key))
                pressed.Add(key);
            if (!down)
                held.Remove(key);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioClip : Object { }
    public class Sprite : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public static class Resources
    {
        // The game's placeholders lie in Resources/ beside the built assemblies.
        public static T Load<T>(string path) where T : Object, new()
        {
            var found = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").Any();
            return found ? new T { name = path } : null;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Unity saves PlayerPrefs to disk between runs; here they last only as long as the
        /// process.
        /// </summary>
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class QualitySettings
    {
        static int level;
        public static string[] names => new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class GUILayout
    {
        // For the host: the text of the button that is clicked in the next OnGUI call.
        public static string clicked;

        public static void BeginVertical() { }
        public static void EndVertical() { }

        public static bool Button(string text)
        {
            if (text != clicked)
                return false;
            clicked = null;
            return true;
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
        static string active = "";

        // Scenes are not written: loading one takes the current scene's objects away and records the name.
        public static void LoadScene(string sceneName)
        {
            // In Unity the new scene loads in the next frame and brings its own objects; here the
            // old objects go, and the name changes, at once.
            foreach (var o in Engine.objects.ToList())
                Object.Destroy(o);
            active = sceneName;
        }

        public static Scene GetActiveScene() => new Scene { name = active };
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public Image image => GetComponent<Image>();
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.Analytics
{
    // Imported by the scripts and otherwise unused.
    public static class Analytics { }
}
