// Plays Unity's part for the scripts in src/: loads the build list's scenes on the stand-in engine, runs frames
// of 1/30 s, turns typed commands into a frame's input, and prints the screen as text. No project logic lives here.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program {
    /// <summary>
    /// Each frame advances time by 1/30 s; wait turns seconds into frames by multiplying by 30, so
    /// the two go together.
    /// </summary>
    const float FrameTime = 1f / 30f;
    /// <summary>
    /// Fingers of the last touch; Input.Clear empties Input.touches after every frame, so lift
    /// reads them from here.
    /// </summary>
    static Touch[] lastTouches = new Touch[0];

    public static int Main(string[] args) {
        Start(args.Contains("Android"));
        string line;
        // Stops at end of input or once a frame has called Application.Quit, which is checked
        // before each read.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null) {
            string output = Run(line);
            if (output != "") Console.WriteLine(output);
        }
        return 0;
    }

    /// <summary>Starts the player on scene 0 and runs one frame.</summary>
    public static void Start(bool android) {
        // This order fixes the scene indices: Title is 0, which Boot queues for the first frame.
        Player.Boot(("Title", Scenes.Title), ("Select", Scenes.Select), ("Main", Scenes.Main), ("Sub01", Scenes.Sub01));
        Application.version = typeof(Program).Assembly.GetName().Version.ToString(3);
        Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
        lastTouches = new Touch[0];
        Player.Frame(FrameTime);
    }

    /// <summary>Runs one command; gives what it prints, "" for nothing.</summary>
    public static string Run(string line) {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        try {
            Action action = null;
            switch (w[0]) {
            case "show":
                return Show();
            case "wait":
                // wait 0.5 runs 15 frames and wait 0.01 rounds to none; a quit part way ends the
                // loop early.
                for (int n = (int)Math.Round(F(w[1]) * 30); n > 0 && !Application.quitRequested; n--) Player.Frame(FrameTime);
                return "";
            case "key":
                Input.keysDown.Add(Enum.Parse<KeyCode>(w[1]));
                break;
            case "click": {
                string[] name = w[1].Split('.');
                // click Type.Method takes the first matching script on an active object in scene
                // order, then its public method with no parameters; without a dot, name[1] throws.
                MonoBehaviour script = Player.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>())
                    .FirstOrDefault(c => c.GetType().Name == name[0]);
                MethodInfo method = script?.GetType().GetMethod(name[1], Type.EmptyTypes);
                if (method == null) return "error: no " + w[1] + " in this scene";
                Input.buttons[0] = Input.buttonsDown[0] = true;
                action = () => method.Invoke(script, null);
                break;
            }
            case "tap": {
                EventTrigger trigger = GameObject.Find(w[1])?.GetComponent<EventTrigger>();
                if (trigger == null) return "error: nothing to tap named " + w[1];
                Input.buttons[0] = Input.buttonsDown[0] = true;
                action = () => trigger.triggers.Where(e => e.eventID == EventTriggerType.PointerClick).ToList()
                    .ForEach(e => e.callback.Invoke(new BaseEventData()));
                break;
            }
            case "slide": {
                float v = F(w[1]);
                // Only searches every object, active or not, and takes the first slider in scene
                // order.
                Slider slider = Only<Slider>();
                action = () => slider.value = v;
                break;
            }
            case "toggle": {
                Toggle toggle = Only<Toggle>();
                action = () => toggle.isOn = !toggle.isOn;
                break;
            }
            case "drag": {
                // A button index outside 0 to 2 throws; only the held flag is set, not the newly
                // pressed one.
                int b = int.Parse(w[1]);
                float dx = F(w[2]), dy = F(w[3]);
                Input.buttons[b] = true;
                Input.axes["Mouse X"] = dx;
                Input.axes["Mouse Y"] = dy;
                break;
            }
            case "wheel":
                Input.axes["Mouse ScrollWheel"] = F(w[1]);
                break;
            case "touch": {
                // Five words are one finger and nine are two, so w.Length / 4 is 1 or 2.
                if (w.Length != 5 && w.Length != 9) return "error: touch takes X Y DX DY, once or twice";
                // Finger i reads words 4i+1 to 4i+4: touch 10 20 3 -4 gives position (10, 20) and
                // delta (3, -4).
                Touch[] touches = Enumerable.Range(0, w.Length / 4).Select(i => new Touch {
                    phase = TouchPhase.Moved,
                    position = new Vector2(F(w[4 * i + 1]), F(w[4 * i + 2])),
                    deltaPosition = new Vector2(F(w[4 * i + 3]), F(w[4 * i + 4]))
                }).ToArray();
                if (touches.Length == 1) {
                    // Unity's mouse simulation on phones: one finger is the left button.
                    Input.buttons[0] = true;
                    // A delta of (30, -20) gives Mouse X 3 and Mouse Y -2.
                    Input.axes["Mouse X"] = touches[0].deltaPosition.x / 10;
                    Input.axes["Mouse Y"] = touches[0].deltaPosition.y / 10;
                }
                Input.touches = lastTouches = touches;
                break;
            }
            case "lift":
                // Each finger of the last touch ends where it was; with none, the array is empty
                // and the frame still runs.
                Input.touches = lastTouches.Select(t => new Touch { phase = TouchPhase.Ended, position = t.position }).ToArray();
                lastTouches = new Touch[0];
                break;
            default:
                return "error: unknown command " + w[0];
            }
            // As in Unity, what a wired call throws is logged and the frame goes on.
            try { action?.Invoke(); } catch (Exception e) { Debug.Log(e.InnerException ?? e); }
            // Each input command runs exactly one frame, whose Input.Clear wipes what was set
            // here.
            Player.Frame(FrameTime);
            return "";
        } catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
            return "error: " + line + ": " + e.Message;
        }
    }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static T Only<T>() where T : Component =>
        Player.objects.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null)
            ?? throw new ArgumentException("no " + typeof(T).Name + " in this scene");

    static string Show() {
        StringBuilder screen = new StringBuilder($"scene {Application.loadedLevelName} timeScale {D(Time.timeScale)} "
            + $"quality {QualitySettings.GetQualityLevel()} fullScreen {Screen.fullScreen}");
        foreach (GameObject g in Player.objects.Where(g => g.transform.parent == null)) Show(screen, g.transform, "");
        return screen.ToString();
    }

    static void Show(StringBuilder screen, Transform t, string indent) {
        GameObject g = t.gameObject;
        // off marks only an object whose own flag is off, not the children under it.
        screen.Append('\n').Append(indent).Append(g.name).Append(g.activeSelf ? "" : " off")
            .Append(" pos=").Append(V(t.position)).Append(" fwd=").Append(V(t.rotation * new Vector3(0, 0, 1)));
        // Arms are tried top to bottom, so the named types come before the MonoBehaviour arm;
        // anything else, such as a plain Transform or a Camera, adds nothing.
        foreach (Component c in g.GetComponents<Component>()) screen.Append(c switch {
            Text x => " text=\"" + x.text?.Replace("\n", "\\n") + "\"",
            Animator a => " Animator[" + string.Join(",", a.bools.Where(b => b.Value).Select(b => b.Key)) + "]",
            Renderer r => " material=" + r.material?.name,
            Button b => $" colour=({D(b.colors.normalColor.r)}, {D(b.colors.normalColor.g)}, {D(b.colors.normalColor.b)})",
            Slider s => " value=" + D(s.value),
            Scrollbar s => " value=" + D(s.value),
            Toggle o => o.isOn ? " toggle=on" : " toggle=off",
            RectTransform r => $" size=({D(r.sizeDelta.x)}, {D(r.sizeDelta.y)})",
            MonoBehaviour m => " " + m.GetType().Name + (m.enabled ? "" : ":off"),
            _ => ""
        });
        for (int i = 0; i < t.childCount; i++) Show(screen, t.GetChild(i), indent + "  ");
    }

    /// <summary>
    /// Adding 0.0 turns a negative zero positive: -0.001 rounds to -0 and prints as 0.00.
    /// </summary>
    static string D(float v) => (Math.Round(v, 2) + 0.0).ToString("F2", CultureInfo.InvariantCulture);
    static string V(Vector3 v) => $"({D(v.x)}, {D(v.y)}, {D(v.z)})";
}
