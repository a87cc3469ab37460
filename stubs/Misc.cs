// Stand-in for the rest of the Unity API that the scripts call (UnityEngine and
// UnityEngine.SceneManagement): saved preferences in memory, resources, scenes, the application,
// screen, GUI and input, render settings, assets, animation and sound. Nothing is drawn or heard:
// each keeps the state that the scripts set.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();

        public static int GetInt(string key) => prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => prefs.TryGetValue(key, out object v) && v is float f ? f : 0f;
        public static string GetString(string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();

        /// <summary>Every saved key and value, for the host.</summary>
        public static IEnumerable<KeyValuePair<string, object>> All => prefs;
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.assets.TryGetValue(path, out Object o) ? o : null;
    }

    public class AsyncOperation
    {
        internal string scene;
        public bool allowSceneActivation = true;
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static NetworkReachability internetReachability;

        public static void OpenURL(string url) => Console.WriteLine("open " + url);

        public static void Quit() => Engine.Quit();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public static class GUI
    {
        public static Color color = new Color(1, 1, 1, 1);
        public static int depth;
        /// <summary>What was drawn in this frame's OnGUI, for the host.</summary>
        public static List<Rect> drawn = new List<Rect>();

        public static void DrawTexture(Rect position, Texture image) => drawn.Add(position);
        public static void Box(Rect position, string text) => drawn.Add(position);
    }

    public class Event
    {
        /// <summary>Null outside OnGUI, as in Unity; no script reads it inside.</summary>
        public static Event current;
    }

    public enum TouchPhase
    {
        Began,
        Moved
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        /// <summary>The touches of this frame, set by the host.</summary>
        public static List<Touch> touches = new List<Touch>();
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
    }

    public enum FogMode
    {
        ExponentialSquared = 3
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color fogColor;
        public static FogMode fogMode;
        public static float fogDensity;
    }

    public enum TextAnchor
    {
        UpperCenter = 1,
        LowerCenter = 7
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color;
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>The clip that plays, by name; the default clip is named after the object.</summary>
        public string playing;

        internal override void Reset() => states = new Dictionary<string, AnimationState>();

        public AnimationState this[string clip] => states.TryGetValue(clip, out AnimationState s) ? s : states[clip] = new AnimationState();

        public void Play() => playing = name;
        public void Play(string clip) => playing = clip;
        public void CrossFade(string clip) => playing = clip;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public class Canvas : Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>A load takes effect on the next frame.</summary>
    public static class SceneManager
    {
        internal static string active = "";

        public static Scene GetActiveScene() => new Scene { name = active };

        public static void LoadScene(string sceneName) => Engine.pending = sceneName;

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { scene = sceneName };
            Engine.loads.Add(op);
            return op;
        }
    }
}
