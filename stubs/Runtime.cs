// Stand-in for the Unity engine's static services the scripts call: time, input, scenes, saved
// prefs, screen, audio, logging and the Animation component. There is no device and no browser:
// Application.Quit and OpenURL only report what was asked.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        /// <summary>Scaled seconds since the engine was reset.</summary>
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.pressed.Contains(key);
    }

    public static class Application
    {
        public static int loadedLevel => Engine.activeScene;
        public static string loadedLevelName => Engine.activeScene < 0 ? "" : Engine.scenes[Engine.activeScene].name;

        /// <summary>The scene loads at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.Request(Engine.scenes.FindIndex(s => s.name == name), name);

        public static void Quit() => Debug.Log("Application.Quit");
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
    }

    /// <summary>The load is done one frame after it starts, and progress waits at 0.9 until the scene activates.</summary>
    public class AsyncOperation
    {
        internal int scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout = -2;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString());
        public static void LogError(object message) => Engine.Print("Error: " + message);
    }

    /// <summary>Holds each clip's state; there is no clip data and nothing is drawn.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();

        public bool Play(string animation)
        {
            playing = animation;
            this[animation].normalizedTime = 0;
            return true;
        }

        public bool IsPlaying(string name) => playing == name;
    }

    public class AnimationState
    {
        public float speed = 1;
        public float normalizedTime;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Engine.loading = new AsyncOperation { scene = sceneBuildIndex };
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
        float fill = 1;
        /// <summary>Clamped to 0..1.</summary>
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
