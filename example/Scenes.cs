// The four scenes of the build list, as Unity would load them: only the objects that the scripts are wired with
// or look up. The art is missing, so textures and materials are blank named placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
    /// <summary>
    /// Order matters: Main makes one button per name under DanceButtons in this order, and Sub01
    /// hands the objects to SystemManager2's fields by index 0 to 4.
    /// </summary>
    static readonly string[] Dances = { "Katase", "Kandera", "Awaji", "Ueno", "Ichiya" };

    /// <summary>
    /// The constructor adds the object to the scene list, whose order Frame and Show follow;
    /// SetParent keeps the world position, and each parent here is still at the origin.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null) {
        GameObject g = new GameObject(name);
        if (parent) g.transform.SetParent(parent.transform);
        return g;
    }

    static GameObject MainCamera() {
        GameObject cam = Obj("Main Camera");
        // Camera.main finds this tag on an active object with a Camera.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        return cam;
    }

    public static void Title() {
        MainCamera();
        GameObject movie = Obj("Movie"), button = Obj("StartButton"), trans = Obj("Trans");
        Text version = Obj("Version").AddComponent<Text>();
        Titlecontroller title = Obj("Title").AddComponent<Titlecontroller>();
        // Must name a build-list scene: LoadLevel(string) turns an unknown name into index -1,
        // which queues no load.
        title.NextSceneName = "Select";
        title.button = button;
        title.DestroyMovei = movie;
        title.transImage = trans;
        title.varsionText = version;
    }

    public static void Select() {
        // The Select camera carries an Animator; Show lists its true bools.
        MainCamera().AddComponent<Animator>();
        ImageAnimation panel = Obj("Panel", Obj("Canvas")).AddComponent<ImageAnimation>();
        panel.SetImage = Enumerable.Range(0, 3).Select(i => new Texture { name = "Blank" + i, width = 256, height = 256 }).ToArray();
        GameObject buttons = Obj("Buttons"), scroll = Obj("Scroll");
        // Scrollbar and Content sit under Scroll, so turning Scroll off makes both inactive in the
        // hierarchy.
        Scrollbar bar = Obj("Scrollbar", scroll).AddComponent<Scrollbar>();
        Text content = Obj("Content", scroll).AddComponent<Text>();
        GameObject paper = Obj("Paper"), tach = Obj("Tach");
        SelectController select = Obj("Select").AddComponent<SelectController>();
        select.scrollebar = bar;
        select.content = content;
        select.text1 = "(explanation)";
        select.buttons = buttons;
        select.scrolle = scroll;
        select.paperScrolle = paper;
        select.TachImage = tach;
    }

    public static void Main() {
        TouchCameraOrbit orbit = MainCamera().AddComponent<TouchCameraOrbit>();
        GameObject dancer = Obj("Dancer");
        // FindGameObjectsWithTag("obj") finds the dancer while it is active.
        dancer.tag = "obj";
        dancer.AddComponent<Animator>();
        GameObject hips = Obj("Hips", dancer);
        // Hips sit one unit above the dancer; Liner's targetpositon and dontYaxis's hip both point
        // at them.
        hips.transform.localPosition = new Vector3(0, 1, 0);
        dancer.AddComponent<dontYaxis>().hip = hips;
        GameObject target = Obj("CamTarget");
        // The camera target starts at (3, 2, -4), away from Hips.
        target.transform.position = new Vector3(3, 2, -4);
        target.AddComponent<Liner>().targetpositon = hips;
        target.AddComponent<TargetChaser>();
        orbit.targetobj = target.transform;
        GameObject taiko = Obj("Taiko"), ground = Obj("Ground");
        Material[] grounds = Enumerable.Range(0, 3).Select(i => new Material("Ground" + i)).ToArray();
        // The ground starts with Ground1, the middle of the three placeholders that GroundMaterial
        // holds.
        ground.AddComponent<Renderer>().material = grounds[1];
        Text console = Obj("Console").AddComponent<Text>();
        Slider speed = Obj("Tscale").AddComponent<Slider>();
        speed.value = 1f;
        Text preview = Obj("Preview").AddComponent<Text>();
        preview.text = "一時停止";
        GameObject options = Obj("Option");
        options.AddComponent<Animator>();
        // option's panel is its own object, the one carrying the Animator.
        options.AddComponent<option>().panel = options;
        GameObject tach = Obj("Tach");
        ButtonColorKeep keep = Obj("DanceButtons").AddComponent<ButtonColorKeep>();
        keep.KeepColor = new Color(1f, 0.6f, 0.2f);
        keep.button = Dances.Select(n => Obj(n, keep.gameObject).AddComponent<Button>()).ToArray();
        // Show prints each button's normalColor, so these all start as (1.00, 1.00, 1.00).
        foreach (Button b in keep.button) b.colors = new ColorBlock { normalColor = new Color(1f, 1f, 1f), highlightedColor = new Color(0.9f, 0.9f, 0.9f) };
        GameObject system = Obj("System");
        SystemManager manager = system.AddComponent<SystemManager>();
        system.AddComponent<ObjectTrans>();
        manager.console = console;
        manager.Tscale = speed;
        manager.option = options;
        manager.Target = dancer;
        manager.taiko = taiko;
        manager.camscript = orbit.gameObject;
        manager.ground = ground;
        manager.GroundMaterial = grounds;
        manager.previewText = preview;
        manager.TachImage = tach;
        // The new value is dropped: the listener calls OnSlider with no arguments.
        speed.onValueChanged.AddListener(v => manager.OnSlider());
    }

    public static void Sub01() {
        MainCamera().AddComponent<CameraOrbit>();
        Obj("Cube");
        GameObject[] dances = Dances.Select(n => Obj(n)).ToArray();
        GameObject[] numbers = Enumerable.Range(1, 5).Select(i => Obj("Num" + i)).ToArray();
        // Num1 to Num5 stand at x = 2i - 4, that is -4, -2, 0, 2 and 4.
        for (int i = 0; i < numbers.Length; i++) numbers[i].AddComponent<CamNumber>().transform.position = new Vector3(2 * i - 4, 0, 0);
        Toggle toggle = Obj("Toggle").AddComponent<Toggle>();
        // Set before the listener is added, so this starts the toggle on without calling OnNum.
        toggle.isOn = true;
        SystemManager2 manager = Obj("System").AddComponent<SystemManager2>();
        manager.Katase = dances[0];
        manager.Kandera = dances[1];
        manager.Awaji = dances[2];
        manager.Ueno = dances[3];
        manager.Ichiya = dances[4];
        manager.Num = numbers;
        // OnNum gets the toggle itself, not the new value.
        toggle.onValueChanged.AddListener(on => manager.OnNum(toggle));
    }
}
