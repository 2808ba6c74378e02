// Stand-in for the Unity engine (UnityEngine), which can't run here: only the members that the
// game's scripts call, doing plain work. The host's part (lifecycle, frames, coroutines) is Host.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        /// <summary>A destroyed object tests as null, as in Unity.</summary>
        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object obj && this == obj;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>The first such component on an active object, or null.</summary>
        public static T FindObjectOfType<T>() where T : Object => Host.Find<T>();
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => Host.Track(new T());
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (gameObject.activeSelf) Host.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled => gameObject.activeSelf && enabled;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(System.Collections.IEnumerator routine) => Host.StartCoroutine(this, routine);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; internal set; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            Host.Track(this);
            AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new() => Host.Add<T>(this);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (var component in components.ToArray()) Host.Activate(component, value);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        /// <summary>
        /// Angles add up here without wrapping, so 350 + 20 gives 370. Unity's eulerAngles stay
        /// within 0..360.
        /// </summary>
        public void Rotate(Vector3 axis, float angle) =>
            eulerAngles = new Vector3(eulerAngles.x + axis.x * angle, eulerAngles.y + axis.y * angle, eulerAngles.z + axis.z * angle);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta) => Vector3.MoveTowards(current, target, maxDistanceDelta);
        public static Vector2 LerpUnclamped(Vector2 a, Vector2 b, float t) => Vector3.LerpUnclamped(a, b, t);
        public static float Distance(Vector2 a, Vector2 b) => Vector3.Distance(a, b);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public float sqrMagnitude => x * x + y * y + z * z;

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a - b).sqrMagnitude);
        public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) =>
            new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => LerpUnclamped(a, b, Math.Clamp(t, 0, 1));

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : LerpUnclamped(current, target, maxDistanceDelta / distance);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Any camera on an active object counts here. Unity's Camera.main needs an enabled camera
        /// tagged MainCamera.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public struct AnimatorStateInfo
    {
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    /// <summary>
    /// Keeps the bools, triggers and states it is given. A state played or triggered ends on the
    /// next frame step, and calls OnStateExit on the behaviours that the host attached.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
        private bool stateRunning;
        public readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
        public readonly List<int> triggers = new List<int>();
        public readonly List<string> playedStates = new List<string>();

        /// <summary>
        /// This stub uses string.GetHashCode, which can differ from one run of the program to the
        /// next. Unity's hash for a name is always the same.
        /// </summary>
        public static int StringToHash(string name) => name.GetHashCode();

        public void SetBool(int id, bool value) => bools[id] = value;

        public void SetTrigger(int id)
        {
            triggers.Add(id);
            stateRunning = true;
        }

        public void Play(string stateName)
        {
            playedStates.Add(stateName);
            stateRunning = true;
        }

        public T GetBehaviour<T>() where T : StateMachineBehaviour => behaviours.OfType<T>().FirstOrDefault();

        /// <summary>The host's part: attaches a behaviour as the animator controller would.</summary>
        public T AddBehaviour<T>() where T : StateMachineBehaviour, new()
        {
            var behaviour = ScriptableObject.CreateInstance<T>();
            behaviours.Add(behaviour);
            return behaviour;
        }

        internal void EndState()
        {
            if (!stateRunning) return;
            stateRunning = false;
            foreach (var behaviour in behaviours.ToArray()) behaviour.OnStateExit(this, default, 0);
        }
    }

    public class ParticleSystem : Component
    {
        public bool isStopped { get; private set; }
        public int particleCount { get; private set; }

        public void Stop() => isStopped = true;
        public void Emit(int count) => particleCount += count;
    }

    public struct Keyframe
    {
        public float time, value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    /// <summary>Straight lines between its keys, flat before the first and after the last.</summary>
    public class AnimationCurve
    {
        private readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) => this.keys = keys;

        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                if (time > keys[i].time) continue;
                var from = keys[i - 1];
                return from.value + (keys[i].value - from.value) * (time - from.time) / (keys[i].time - from.time);
            }
            return keys[keys.Length - 1].value;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    /// <summary>No sound device here: a source keeps the clips it was asked to play.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play() => played.Add(clip);
        public void PlayOneShot(AudioClip oneShot) => played.Add(oneShot);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitUntil
    {
        internal readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;
    }

    /// <summary>
    /// Loads Resources/&lt;path&gt;.json beside the program, one shared instance per path, and null
    /// where there is none.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

        public static T Load<T>(string path) where T : Object
        {
            if (loaded.TryGetValue(path, out var asset) && asset) return asset as T;
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file)) return null;
            var result = JsonSerializer.Deserialize<T>(File.ReadAllText(file), Options);
            result.name = Path.GetFileName(path);
            loaded[path] = Host.Track(result);
            return result;
        }
    }

    /// <summary>Kept in PlayerPrefs.json beside the program, written on every change.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string FilePath => Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");

        private static Dictionary<string, string> Values => values ??= File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
            : new Dictionary<string, string>();

        private static T Get<T>(string key, string kind, T defaultValue, Func<string, T> parse) =>
            Values.TryGetValue(key, out var value) && value.StartsWith(kind) ? parse(value.Substring(kind.Length)) : defaultValue;

        private static void Set(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        private static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));

        public static int GetInt(string key, int defaultValue = 0) => Get(key, "i:", defaultValue, s => int.Parse(s, CultureInfo.InvariantCulture));
        public static void SetInt(string key, int value) => Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture));
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, "f:", defaultValue, s => float.Parse(s, CultureInfo.InvariantCulture));
        /// <summary>
        /// The stub writes the file on every change. Unity writes PlayerPrefs on quit or on
        /// PlayerPrefs.Save.
        /// </summary>
        public static void SetFloat(string key, float value) => Set(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture));
        public static string GetString(string key, string defaultValue = "") => Get(key, "s:", defaultValue, s => s);
        public static void SetString(string key, string value) => Set(key, "s:" + value);

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        /// <summary>A new start of the program reads the file again.</summary>
        internal static void Forget() => values = null;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height = 8)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The host builds no scenes: a load is recorded for the program playing them.</summary>
    public static class SceneManager
    {
        public static int lastLoadedScene { get; internal set; } = -1;

        /// <summary>
        /// The stub only records the index. Unity also loads that scene and destroys the current
        /// scene's objects.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            lastLoadedScene = sceneBuildIndex;
            Debug.Log($"Scene {sceneBuildIndex} loaded");
        }
    }
}
