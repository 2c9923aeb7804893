/*
 * Plays the example's scenes through text commands passed to Program.Run (wait, click, key, tap,
 * slide, drag, wheel, touch, toggle, lift) and then checks scene objects, component fields and
 * static engine state such as Application.loadedLevelName and Time.timeScale. Each test begins
 * with Program.Start, directly or through Menu, Viewer or ObjectView, which chain so that Menu
 * reaches the Select scene and the other two go on to Main or Sub01. Do requires every command to
 * return an empty string, so a rejected command fails the test and shows the returned text. Since
 * engine state is static, tests must run one at a time.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using N = System.Numerics;

// The engine's state is static: one player at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes with its own commands, as a user would, then reads what the scripts did.</summary>
public class SceneTests {
    /// <summary>
    /// The order matters: index i lines up with the click methods in the dance test and with the
    /// DanceButtons children, and index 2 (Awaji) is the one the tint test picks.
    /// </summary>
    static readonly string[] Dances = { "Katase", "Kandera", "Awaji", "Ueno", "Ichiya" };

    /// <summary>
    /// Stops at the first command whose reply is not empty, and the assertion shows that reply.
    /// </summary>
    static void Do(params string[] commands) { foreach (string c in commands) Assert.Equal("", Program.Run(c)); }
    /// <summary>
    /// The tests read a null from Find as the object being hidden or gone.
    /// </summary>
    static GameObject Obj(string name) => GameObject.Find(name);
    /// <summary>
    /// If the object is not found, this throws NullReferenceException rather than failing an
    /// assertion.
    /// </summary>
    static T Get<T>(string name) where T : class => Obj(name).GetComponent<T>();
    /// <summary>
    /// Rotates local +Z into world space to give the facing direction; the identity rotation gives
    /// (0,0,1).
    /// </summary>
    static Vector3 Fwd(Transform t) => t.rotation * new Vector3(0, 0, 1);
    /// <summary>
    /// Compares straight-line distance after converting both vectors to System.Numerics, which also
    /// gives readable values in the failure message.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f) =>
        Assert.True(N.Vector3.Distance(expected, actual) < tolerance, $"expected {(N.Vector3)expected}, got {(N.Vector3)actual}");

    /// <summary>
    /// The title's button appears only after 4 seconds, and the switch to Select completes between
    /// 0.5 and 0.6 seconds after the click, as the title test shows.
    /// </summary>
    static void Menu(bool android = false) {
        Program.Start(android);
        Do("wait 4.1", "click Titlecontroller.OnTitleClick", "wait 0.6");
        Assert.Equal("Select", Application.loadedLevelName);
    }
    /// <summary>
    /// OnButton3 loads Main and OnButton4 loads Sub01; the android flag changes which input moves
    /// the camera there.
    /// </summary>
    static void Viewer(bool android = false) { Menu(android); Do("click SelectController.OnButton3"); }
    static void ObjectView() { Menu(); Do("click SelectController.OnButton4"); }

    [Fact]
    public void TitleShowsTheVersionThenTheButtonAndOpensTheMenu() {
        Program.Start(false);
        Assert.Equal("ApplicationVersion:1.0.0\n©Example Research Group", Get<Text>("Version").text);
        Assert.Null(Obj("StartButton"));
        Do("wait 4.1");
        Assert.NotNull(Obj("StartButton"));
        Assert.Null(Obj("Movie"));
        Do("click Titlecontroller.OnTitleClick", "wait 0.5");
        Assert.NotNull(Obj("Trans"));
        Assert.Equal("Title", Application.loadedLevelName);
        Do("wait 0.1");
        Assert.Equal("Select", Application.loadedLevelName);
    }

    [Fact]
    public void TitleClickBeforeTheButtonShowsLeavesTheTitle() {
        Program.Start(false);
        Do("wait 1", "click Titlecontroller.OnTitleClick", "wait 1");
        Assert.Null(Obj("Trans"));
        Assert.Equal("Title", Application.loadedLevelName);
    }

    [Fact]
    public void MenuOpensAndClosesItsViewsAndLeadsOn() {
        Menu();
        Animator cam = Get<Animator>("Main Camera");
        Do("click SelectController.OnButton1");
        Assert.Equal("(explanation)", Get<Text>("Scroll/Content").text);
        Assert.Equal(1f, Get<Scrollbar>("Scroll/Scrollbar").value);
        Assert.True(cam.GetBool("flg1"));
        Assert.Null(Obj("Buttons"));
        Do("click SelectController.OnButton1Return");
        Assert.False(cam.GetBool("flg1"));
        Assert.Null(Obj("Scroll"));
        Assert.NotNull(Obj("Buttons"));
        Do("click SelectController.OnButton2");
        Assert.NotNull(Obj("Paper"));
        Do("click SelectController.OnCloseButton");
        Assert.Null(Obj("Paper"));
        Do("click SelectController.Tach", "click SelectController.OnButton3");
        Assert.Equal("Main", Application.loadedLevelName);
        Do("key Escape", "wait 0.1");
        Assert.Null(Obj("Tach"));
        Do("click SelectController.OnButton4");
        Assert.Equal("Sub01", Application.loadedLevelName);
        Do("key Escape", "wait 0.1", "click SelectController.OnExitButton");
        Assert.True(Application.quitRequested);
        Do("click SelectController.OnTitle");
        Assert.Equal("Title", Application.loadedLevelName);
    }

    [Fact]
    public void MenuEscapeClosesThePaperThenTheTextThenGoesToTitle() {
        Menu();
        Do("click SelectController.OnButton1", "click SelectController.OnButton2", "key Escape");
        Assert.Null(Obj("Paper"));
        Assert.NotNull(Obj("Scroll"));
        Do("key Escape");
        Assert.Null(Obj("Scroll"));
        Assert.Equal("Select", Application.loadedLevelName);
        Do("key Escape", "wait 0.1");
        Assert.Equal("Title", Application.loadedLevelName);
    }

    [Fact]
    public void PictureStackMovesATapAtATimeAndReturnsAfterTheLast() {
        Menu();
        for (int i = 0; i < 3; i++) {
            RectTransform image = Get<RectTransform>("Canvas/Panel/Image" + i);
            Assert.Equal((512f, 296f), (image.sizeDelta.x, image.sizeDelta.y));
            Near(new Vector3(0, -280 * i, 500 * i), image.localPosition);
        }
        Transform panel = Obj("Canvas/Panel").transform;
        Do("tap Image0", "wait 1");
        Near(new Vector3(0, 100, -180), panel.localPosition, 3f);
        Do("tap Image1", "wait 1", "tap Image2", "wait 1");
        Assert.True(panel.localPosition == Vector3.zero);
    }

    [Fact]
    public void PictureStackIgnoresTapsDuringAMoveAndResetsWhenTheTextCloses() {
        Menu();
        Transform panel = Obj("Canvas/Panel").transform;
        Do("tap Image0", "wait 0.3", "tap Image1", "wait 1");
        Near(new Vector3(0, 100, -180), panel.localPosition, 3f);
        Do("click SelectController.OnButton1", "click SelectController.OnButton1Return", "wait 1");
        Assert.True(panel.localPosition == Vector3.zero);
        Do("tap Image0", "wait 0.1", "click SelectController.OnButton1", "key Escape", "wait 1");
        Assert.True(panel.localPosition == Vector3.zero);
        Do("tap Image0", "wait 1");
        Near(new Vector3(0, 100, -180), panel.localPosition, 3f);
    }

    [Fact]
    public void EachDanceSetsOnlyItsBoolHidesTaikoAndWritesTheConsole() {
        Viewer();
        Animator dancer = Get<Animator>("Dancer");
        GameObject taiko = Obj("Taiko");
        string[] methods = { "Onkatase", "Onkandera", "OnAwaji", "OnUeno", "OnIchiya" };
        string[] names = { "片瀬", "関寺", "淡路", "上野", "市屋" };
        for (int i = 0; i < 5; i++) {
            taiko.SetActive(true);
            Do("click SystemManager." + methods[i]);
            Assert.Equal(Dances[i].ToLowerInvariant(), Assert.Single(dancer.bools, b => b.Value).Key);
            Assert.False(taiko.activeSelf);
            Assert.Equal("現在：" + names[i] + "の踊り", Get<Text>("Console").text);
        }
        Do("click SystemManager.Tach", "key Escape", "wait 0.1");
        Assert.Equal("Select", Application.loadedLevelName);
        Do("click SelectController.OnButton3");
        Assert.Null(Obj("Tach"));
    }

    [Fact]
    public void SpeedFollowsTheSliderTheStepsAndThePause() {
        Viewer();
        Text label = Get<Text>("Preview");
        Do("slide 0.5", "click SystemManager.OnSliderM1");
        Assert.Equal(0.4f, Time.timeScale, 3);
        Do("click SystemManager.OnSliderM2", "click SystemManager.Stop");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("再開", label.text);
        Do("click SystemManager.Stop");
        Assert.Equal(0.5f, Time.timeScale, 3);
        Assert.Equal("一時停止", label.text);
        Do("click SystemManager.DefaultButton");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, Get<Slider>("Tscale").value);
    }

    [Fact]
    public void SpeedStepsStopAtTheEndsAndAChangeEndsThePause() {
        Viewer();
        Do("slide 0.05", "click SystemManager.OnSliderM1");
        Assert.Equal(0f, Time.timeScale);
        Do("slide 0.95", "click SystemManager.OnSliderM2");
        Assert.Equal(1f, Time.timeScale);
        Do("click SystemManager.Stop", "slide 0.3");
        Assert.Equal(0.3f, Time.timeScale);
        Assert.Equal("一時停止", Get<Text>("Preview").text);
        Do("click SystemManager.Stop");
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void GroundTakesTheNextMaterialEachPress() {
        Viewer();
        Renderer ground = Get<Renderer>("Ground");
        foreach (string material in new[] { "Ground2", "Ground0", "Ground1", "Ground2" }) {
            Do("click SystemManager.OnMaterial");
            Assert.Equal(material, ground.material.name);
        }
    }

    [Fact]
    public void OptionsShowHideSetTheScreenReloadAndLeave() {
        Viewer();
        Animator panel = Get<Animator>("Option");
        Do("click SystemManager.OnOption");
        Assert.True(panel.GetBool("On"));
        Do("click SystemManager.OnOption");
        Assert.False(panel.GetBool("On"));
        Do("click SystemManager.OnOption", "click option.Onreturn");
        Assert.False(panel.GetBool("On"));
        foreach ((string method, int level) in new[] { ("OnMax", 5), ("Onnomal", 3), ("OnMin", 0) }) {
            Do("click option." + method);
            Assert.Equal(level, QualitySettings.GetQualityLevel());
        }
        Do("click option.OnFullsc");
        Assert.True(Screen.fullScreen);
        Do("click option.OnFullsc", "click option.OnQuit");
        Assert.False(Screen.fullScreen);
        Assert.True(Application.quitRequested);
        Do("click SystemManager.OnAwaji", "click option.Onrerode");
        Assert.Equal("現在：片瀬の踊り", Get<Text>("Console").text);
        Do("click option.SubMode", "wait 0.1");
        Assert.Equal("Select", Application.loadedLevelName);
    }

    [Fact]
    public void OnlyTheChosenDanceButtonKeepsTheTint() {
        Viewer();
        ButtonColorKeep keep = Get<ButtonColorKeep>("DanceButtons");
        Do("click ButtonColorKeep.OnAwajiDown");
        for (int i = 0; i < 5; i++) {
            ColorBlock colors = Get<Button>("DanceButtons/" + Dances[i]).colors;
            Assert.Equal(i == 2 ? keep.KeepColor : new Color(1f, 1f, 1f), colors.normalColor);
            Assert.Equal(i == 2 ? keep.KeepColor : new Color(0.9f, 0.9f, 0.9f), colors.highlightedColor);
        }
    }

    [Fact]
    public void ObjectViewShowsOneDanceAndTheToggleShowsTheNumbers() {
        ObjectView();
        Assert.Equal(new[] { "Katase" }, Dances.Where(n => Obj(n) != null));
        foreach (string dance in Dances) {
            Do("click SystemManager2.On" + dance);
            Assert.Equal(new[] { dance }, Dances.Where(n => Obj(n) != null));
        }
        Do("toggle");
        Assert.All(Enumerable.Range(1, 5), i => Assert.Null(Obj("Num" + i)));
        Do("toggle");
        Assert.All(Enumerable.Range(1, 5), i => Assert.NotNull(Obj("Num" + i)));
        Do("key Escape", "wait 0.1");
        Assert.Equal("Select", Application.loadedLevelName);
    }

    [Fact]
    public void MouseOrbitTurnsPansZoomsAndCentres() {
        ObjectView();
        Transform cam = Obj("Main Camera").transform;
        Near(new Vector3(-8.5f, 1, 0), cam.position);
        Do("drag 0 9 0");
        Near(new Vector3(0, 1, 8.5f), cam.position);
        Near(new Vector3(0, 0, -1), Fwd(cam));
        Do("drag 2 0 -1", "wheel 0.1");
        Near(new Vector3(0, 2, 7.5f), cam.position);
        Do("drag 1 0 0");
        Near(new Vector3(0, 0, 7.5f), cam.position);
        Obj("Cube").transform.position = new Vector3(5, 0, 0);
        Do("click CameraOrbit.AutoTargetChenge");
        Near(new Vector3(5, 0, 7.5f), cam.position);
    }

    [Fact]
    public void TouchOrbitFollowsTheMouseOnADesktopAndFingersOnAndroid() {
        Viewer();
        Transform cam = Obj("Main Camera").transform;
        Do("drag 0 18 0");
        Near(new Vector3(0, 1, 8.5f), cam.position);
        Do("click TouchCameraOrbit.pointerfalse", "drag 0 18 0", "wheel 0.1");
        Near(new Vector3(0, 1, 7.5f), cam.position);
        Do("click TouchCameraOrbit.pinteractive", "drag 0 18 0");
        Near(new Vector3(7.5f, 1, 0), cam.position);

        Viewer(android: true);
        cam = Obj("Main Camera").transform;
        Do("drag 0 18 0");
        Near(Vector3.zero, cam.position);
        Do("touch 100 100 180 0");
        Near(new Vector3(0, 1, 8.5f), cam.position);
        Do("touch 100 100 -2 0 300 100 2 0");
        Near(new Vector3(0, 1, 4.5f), cam.position);
    }

    [Fact]
    public void OrbitLimitsHoldPitchPinchAndZoom() {
        float sin80 = MathF.Sin(80 * MathF.PI / 180);
        ObjectView();
        Transform cam = Obj("Main Camera").transform;
        Do("drag 0 0 -20");
        Assert.Equal(-sin80, Fwd(cam).y, 3);
        Do("drag 0 0 40");
        Assert.Equal(sin80, Fwd(cam).y, 3);

        Viewer(android: true);
        cam = Obj("Main Camera").transform;
        TouchCameraOrbit orbit = Get<TouchCameraOrbit>("Main Camera");
        Do("touch 100 100 0 -400");
        Assert.Equal(-sin80, Fwd(cam).y, 3);
        orbit.distance = 25;
        Do("touch 110 100 10 0 290 100 -10 0");
        Assert.Equal(30f, orbit.distance);
        orbit.distance = 5;
        Do("touch 90 100 -10 0 310 100 10 0");
        Assert.Equal(0f, orbit.distance);
        orbit.distance = 2.5f;
        Do("click TouchCameraOrbit.CamZoomIn");
        Assert.Equal(2f, orbit.distance);
        orbit.distance = 39.5f;
        Do("click TouchCameraOrbit.CamZoomOut");
        Assert.Equal(40f, orbit.distance);
    }

    [Fact]
    public void TurningButtonsTurnTheObjObjects() {
        Viewer();
        Transform dancer = Obj("Dancer").transform;
        dancer.position = new Vector3(0, 0, 3);
        Do("click ObjectTrans.ObjTR");
        Near(new Vector3(1, 0, 0), Fwd(dancer));
        Assert.Equal(0f, dancer.position.z);
        Do("click ObjectTrans.ObjTL");
        Near(new Vector3(0, 0, 1), Fwd(dancer));
        Do("click ObjectTrans.RotationButton");
        Near(new Vector3(0.5f, 0, MathF.Sqrt(3) / 2), Fwd(dancer));
    }

    [Fact]
    public void NumbersFaceTheCamera() {
        ObjectView();
        Do("drag 0 3 -2", "wait 0.1");
        Vector3 cam = Obj("Main Camera").transform.position;
        for (int i = 1; i <= 5; i++) {
            Transform number = Obj("Num" + i).transform;
            Near(N.Vector3.Normalize(cam - number.position), Fwd(number));
        }
    }

    [Fact]
    public void HipsStayOnTheGround() {
        Viewer();
        Obj("Dancer").transform.position = new Vector3(1, 2, 0);
        Do("wait 0.1");
        Near(new Vector3(1, 0, 0), Obj("Dancer/Hips").transform.position);
    }

    [Fact]
    public void FollowerGlidesToTheHipsAndIsWokenByTimeAndFingers() {
        Viewer();
        Transform target = Obj("CamTarget").transform;
        Liner liner = Get<Liner>("CamTarget");
        Do("wait 0.4");
        Near(N.Vector3.Lerp(new N.Vector3(3, 2, -4), N.Vector3.Zero, 13 / 30f), target.position, 0.1f);
        Do("wait 0.7");
        Near(Vector3.zero, target.position);
        Assert.False(liner.enabled);
        Do("wait 1");
        Assert.True(liner.enabled);
        Do("wait 1.2");
        Assert.False(liner.enabled);
        Do("touch 100 100 0 0");
        Assert.True(liner.enabled);
        Do("lift");
        Assert.False(liner.enabled);
    }
}
