// Stand-in for Unity's engine services (Unity engine): Time, Debug, Input, Resources, SceneManager,
// Application, Screen, Camera, audio, MeshRenderer's sorting order, attributes and UnityAction. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1f; time = 0f; deltaTime = 0f; unscaledDeltaTime = 0f; frameCount = 0;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Log(message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message) { Host.Log("[warning] " + message); }
        public static void LogError(object message) { Host.Log("[error] " + message); }
        public static void LogException(Exception e) { Host.Log("[exception] " + e); }
    }

    public enum KeyCode { Escape = 27 }

    public enum TouchPhase { Moved, Ended }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        static readonly bool[] held = new bool[3], up = new bool[3];
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>
        /// Only buttons 0 to 2 are kept here, so a higher button index throws
        /// IndexOutOfRangeException, where Unity also reads further mouse buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return held[button]; }
        public static bool GetMouseButtonUp(int button) { return up[button]; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        /// <summary>The host plays a mouse, never touches.</summary>
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new System.ArgumentException("no touch " + index); }

        /// <summary>Host hook: the mouse button goes down or up at this screen point, for the next frame.</summary>
        public static void SetMouse(int button, bool pressed, Vector3 screenPosition)
        {
            mousePosition = screenPosition;
            if (!pressed && held[button]) up[button] = true;
            held[button] = pressed;
        }

        /// <summary>Host hook: the key is pressed for the next frame.</summary>
        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        internal static void EndFrame()
        {
            keysDown.Clear();
            Array.Clear(up, 0, 3);
        }

        internal static void Reset() { EndFrame(); Array.Clear(held, 0, 3); mousePosition = Vector3.zero; }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AsyncOperation { }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        /// <summary>
        /// Without a type this stub looks only for a prefab, where Unity's Resources.Load(path)
        /// returns an asset of any type found at the path.
        /// </summary>
        public static Object Load(string path) { return Load(path, typeof(GameObject)); }

        public static Object Load(string path, Type type)
        {
            string key = type.Name + ":" + path;
            if (loaded.TryGetValue(key, out Object o)) return o;
            if (type == typeof(GameObject))
            {
                if (!Host.Prefabs.TryGetValue(path, out Func<GameObject> build)) { Debug.LogWarning("no prefab " + path); return null; }
                o = MakePrefab(build);
            }
            else if (type == typeof(TextAsset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
                foreach (string ext in new[] { ".json", ".txt", ".bytes", "" })
                {
                    if (File.Exists(file + ext)) { o = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ext) }; break; }
                }
                if (o == null) return null;
            }
            else
            {
                // Any other type yields a new blank object for every path, where Unity returns
                // null when no asset exists there.
                o = (Object)Activator.CreateInstance(type);   // blank placeholder art or sound
                o.name = path;
            }
            loaded[key] = o;
            return o;
        }

        /// <summary>Host hook: builds a prefab, an asset that stays out of the scene and gets no messages.</summary>
        public static GameObject MakePrefab(Func<GameObject> build)
        {
            Host.Building++;
            GameObject go;
            try { go = build(); }
            finally { Host.Building--; }
            MarkPrefab(go.transform);
            return go;
        }

        static void MarkPrefab(Transform t)
        {
            t.gameObject.isPrefab = true;
            t.gameObject.dormant = true;
            foreach (Transform c in t.children) MarkPrefab(c);
        }

        /// <summary>
        /// Unloads nothing here, where Unity frees the assets that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
        internal static void Clear() { loaded.Clear(); }
    }

    public enum SystemLanguage { English = 10, Vietnamese = 39 }


    public static class Application
    {
        /// <summary>Set by the host: the folder that keeps PlayerPrefs.</summary>
        public static string persistentDataPath = ".";
        /// <summary>Set by the host or a test: the device's language.</summary>
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static int targetFrameRate = -1;
        public static void Quit() { Host.Log("[quit]"); Host.QuitRequested = true; }
    }

    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 3.2f;

        public static Camera main
        {
            get
            {
                GameObject go = Host.FindWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        /// <summary>
        /// Every camera acts as orthographic and unrotated here, whereas Unity's conversions also
        /// use the camera's projection mode and rotation.
        /// </summary>
        float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3((w.x - c.x) / UnitsPerPixel + Screen.width / 2f, (w.y - c.y) / UnitsPerPixel + Screen.height / 2f, w.z - c.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            Vector3 s = WorldToScreenPoint(w);
            return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        }

        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(p), Vector3.forward); }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop is called, where Unity clears it when a clip that does
        /// not loop ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// Does nothing here, where Unity plays the clip once.
        /// </summary>
        public void PlayOneShot(AudioClip c, float volumeScale) { }
    }

    public class MeshRenderer : Component
    {
        public int sortingOrder;
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Unity loads the scene at the frame's end: the old scene's objects are destroyed, the new one's are built.</summary>
        public static void LoadScene(string sceneName) { Host.RequestScene(sceneName); }
    }
}
