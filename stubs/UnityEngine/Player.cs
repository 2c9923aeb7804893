// Stand-in for Unity's engine: the player's frame and build list, and the engine's static services
// (Application, Time, Input, PlayerPrefs, settings, log) with the engine components the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    /// <summary>What Unity's player does itself: the host hands it the build list and runs its frames.</summary>
    public static class Player {
        internal static (string name, Action build)[] buildList;
        internal static int pending = -1;
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new();
        public static IReadOnlyList<GameObject> objects => GameObject.scene;

        /// <summary>Starts the player afresh; scene 0 loads at the first frame, which clears what an earlier one left.</summary>
        public static void Boot(params (string name, Action build)[] scenes) {
            PlayerPrefs.ints.Clear();
            Time.timeScale = 1f;
            Time.clock = 0f;
            QualitySettings.level = 0;
            Screen.fullScreen = false;
            Application.quitRequested = false;
            buildList = scenes;
            Application.LoadLevel(0);
        }

        public static void Frame(float frameTime) {
            if (pending >= 0) {
                GameObject.scene.ToList().ForEach(Object.Destroy);
                Time.timeSinceLevelLoad = 0f;
                Application.loadedLevel = pending;
                pending = -1;
                buildList[Application.loadedLevel].build();
            }
            foreach (MonoBehaviour b in Scripts(false).Where(b => !b.woken)) {
                b.woken = true;
                b.Call("Awake");
                if (b.enabled) b.Call("OnEnable");
            }
            foreach (MonoBehaviour b in Scripts(true).Where(b => !b.started)) { b.started = true; b.Call("Start"); }
            Time.deltaTime = frameTime * Time.timeScale;
            Time.timeSinceLevelLoad += Time.deltaTime;
            Time.clock += Time.deltaTime;
            foreach (MonoBehaviour b in Scripts(true)) b.Call("Update");
            foreach (var i in invokes.ToList().Where(i => !i.owner || Time.clock >= i.due)) {
                invokes.Remove(i);
                if (i.owner) i.owner.Call(i.method);
            }
            foreach (var r in routines.ToList().Where(r => !r.owner || Time.clock >= r.due)) {
                routines.Remove(r);
                if (r.owner) Step(r.owner, r.routine);
            }
            foreach (MonoBehaviour b in Scripts(true)) b.Call("LateUpdate");
            Input.Clear();
        }

        /// <summary>Live scripts, read one at a time, so one destroyed or turned off by another is passed over.</summary>
        static IEnumerable<MonoBehaviour> Scripts(bool running) =>
            GameObject.scene.ToList().SelectMany(g => g.GetComponents<MonoBehaviour>())
                .Where(b => b && (!running || b.enabled && b.gameObject.activeInHierarchy));

        internal static void Step(MonoBehaviour owner, IEnumerator routine) {
            bool more;
            try { more = routine.MoveNext(); } catch (Exception e) { Debug.Log(e); return; }
            if (more) routines.Add((owner, routine, Time.clock + (routine.Current is WaitForSeconds w ? w.seconds : 0f)));
        }
    }

    public sealed class WaitForSeconds {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application {
        public static int targetFrameRate;
        public static string version = "";
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool quitRequested;
        internal static int loadedLevel;
        public static string loadedLevelName => Player.buildList[loadedLevel].name;
        /// <summary>Done at the next frame.</summary>
        public static void LoadLevel(int index) { Player.pending = index; }
        public static void LoadLevel(string name) { LoadLevel(Array.FindIndex(Player.buildList, s => s.name == name)); }
        public static void Quit() { quitRequested = true; }
    }

    public static class Time {
        public static float timeScale = 1f, deltaTime, timeSinceLevelLoad;
        /// <summary>Scaled time since the player started; Invoke and WaitForSeconds count on it.</summary>
        internal static float clock;
    }

    public enum KeyCode { Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch {
        public TouchPhase phase;
        public Vector2 position, deltaPosition;
    }

    /// <summary>Set by the host for one frame, cleared at its end.</summary>
    public static class Input {
        public static readonly HashSet<KeyCode> keysDown = new();
        public static readonly Dictionary<string, float> axes = new();
        public static readonly bool[] buttons = new bool[3], buttonsDown = new bool[3];
        public static Touch[] touches = new Touch[0];
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static bool GetMouseButton(int button) => buttons[button];
        public static bool GetMouseButtonDown(int button) => buttonsDown[button];
        public static Touch GetTouch(int index) => touches[index];
        internal static void Clear() {
            keysDown.Clear();
            axes.Clear();
            Array.Clear(buttons);
            Array.Clear(buttonsDown);
            touches = new Touch[0];
        }
    }

    public static class PlayerPrefs {
        internal static readonly Dictionary<string, int> ints = new();
        public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class QualitySettings {
        internal static int level;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }

    public static class Screen {
        public static bool fullScreen;
    }

    /// <summary>The player's log is standard error, so standard output stays the screen.</summary>
    public static class Debug {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    /// <summary>Gizmos draw only in Unity's editor, which never runs here.</summary>
    public static class Gizmos {
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public sealed class SerializeField : Attribute { }
    public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public sealed class MultilineAttribute : Attribute { public MultilineAttribute(int lines) { } }
    public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    public class Camera : Behaviour {
        /// <summary>The first active object tagged "MainCamera" that has a Camera.</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    /// <summary>Holds named bools; no clip is played.</summary>
    public class Animator : Behaviour {
        public readonly Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class Renderer : Component {
        public Material material;
    }

    /// <summary>A named placeholder: the art is missing.</summary>
    public class Material : Object {
        public Material(string name) { this.name = name; }
    }

    /// <summary>A named placeholder with a size and no pixels.</summary>
    public class Texture : Object {
        public int width, height;
    }
}
