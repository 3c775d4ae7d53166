// The host's part of the engine stand-in: what the engine itself would do from outside the game's
// scripts (run frames, register scenes and assets, press keys and control buttons, choose the data
// folder and bundle id). The game's scripts never call these; the example and the tests do.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        // Length of one frame, in seconds of real time.
        public static float FrameTime = 1f / 30f;

        // Every error the game logged (Debug.LogError and exceptions thrown by its scripts).
        public static readonly List<string> Errors = new List<string>();

        public static string DataPath { get; set; } = Path.Combine(Path.GetTempPath(), "game-data");
        public static string BundleId { get; set; } = "com.example.game";
        public static RuntimePlatform Platform { get; set; } = RuntimePlatform.Android;

        // Set once the run has ended (Quit): the host takes no more input.
        public static bool HasQuit { get; private set; }

        public static void RegisterScene(string name, int buildIndex, Action build)
        {
            SceneManager.scenes.RemoveAll(s => s.name == name);
            SceneManager.scenes.Add(new SceneManager.Entry { name = name, buildIndex = buildIndex, build = build });
        }

        public static void RegisterResource(string path, Object asset)
        {
            Resources.assets[path] = asset;
        }

        // Loads a scene at once, as pressing Play on an open scene would.
        public static void LoadScene(string name)
        {
            SceneManager.Entry e = SceneManager.scenes.Find(s => s.name == name);
            if (e == null) throw new ArgumentException("No scene registered as " + name);
            SceneManager.Load(e);
        }

        // Makes a prefab: the object leaves the scene, gets no messages, and is copied by Instantiate.
        public static T Prefab<T>(T obj) where T : Object
        {
            GameObject go = obj is Component ? ((Component)(Object)obj).gameObject : obj as GameObject;
            Engine.Unregister(go);
            return obj;
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) Engine.Frame(FrameTime);
        }

        public static void RunSeconds(float seconds)
        {
            float end = Time.unscaledTime + seconds;
            while (Time.unscaledTime < end) Engine.Frame(FrameTime);
        }

        // Presses a key for the next frame.
        public static void PressKey(KeyCode key)
        {
            Input.PressKey(key);
        }

        // Moves an input axis (e.g. "Mouse X" while dragging); it keeps the value until set again.
        public static void SetAxis(string name, float value)
        {
            Input.axes[name] = value;
        }

        // Presses a Control Freak 2 button for the next frame.
        public static void PressButton(string name)
        {
            ControlFreak2.CF2Input.Press(name);
        }

        // Every live object of the scene, active or not, for the host's own look-ups.
        public static IEnumerable<GameObject> AllObjects()
        {
            return Engine.objects.ToArray();
        }

        // Ends the run as the engine does when the app quits: every object, kept ones too, is
        // destroyed (OnDisable, then OnDestroy), so what the game saves on exit is written.
        public static void Quit()
        {
            HasQuit = true;
            foreach (GameObject go in Engine.objects.FindAll(g => g.transform.parent == null)) Engine.DestroyNow(go);
        }

        // Forgets all that a run kept in memory (objects, timers, saved prefs cache, time scale).
        public static void Reset()
        {
            Quit();
            HasQuit = false;
            Engine.coroutines.Clear();
            Engine.invokes.Clear();
            Engine.destroys.Clear();
            Time.timeScale = 1f;
            Time.time = Time.unscaledTime = 0f;
            Time.frameCount = 0;
            PlayerPrefs.Reset();
            DG.Tweening.TweenManager.Reset();
            ConsoliAds.Reset();
            SimplePool.Reset();
            Facebook.Unity.FB.Reset();
            ControlFreak2.CF2Input.Reset();
            Input.axes.Clear();
            Errors.Clear();
        }
    }
}
