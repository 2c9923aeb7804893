/*
 * Controls the viewer scene. Five handlers each set exactly one of the Animator bools "katase",
 * "kandera", "awaji", "ueno" and "ichiya", hide the taiko object and show the matching label.
 * Time.timeScale serves as the playback speed, and the slider, the 0.1 step buttons, Stop and
 * DefaultButton all change it and write it back to the slider. Other buttons cycle the ground
 * material and toggle an options Animator, and Escape loads build index 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class SystemManager : MonoBehaviour {

    public Text console;

    public Slider Tscale;

    public GameObject option;
    private string ConsoleText1 = "現在：片瀬の踊り";
    private string ConsoleText2 = "現在：関寺の踊り";
    private string ConsoleText3 = "現在：淡路の踊り";
    private string ConsoleText4 = "現在：上野の踊り";
    private string ConsoleText5 = "現在：市屋の踊り";

    private bool flg;
    public GameObject Target;
    private Animator anim;
    public GameObject taiko;
    public GameObject camscript;

    public GameObject ground;
    public Material[] GroundMaterial = new Material[1];
    /// <summary>
    /// Because index starts at 1, the first OnMaterial call picks element 2 when there are at least
    /// three materials and element 0 otherwise.
    /// </summary>
    private int index = 1;

    public bool stopFlg;
    public Text previewText;
    public float DefaultSpeed = 1.0f;
    private float scale;
    public GameObject TachImage;

    // Use this for initialization
    void Start() {
        // timeScale is global and carries over between scenes, so it is reset in case the previous
        // scene left it slowed or paused.
        Time.timeScale = 1.0f;

        anim = Target.GetComponent<Animator>();
        console.text = ConsoleText1;

        // PlayerPrefs persist, so once Tach has stored "OdoriFlg", TachImage is removed on every
        // later start.
        if(PlayerPrefs.GetInt("OdoriFlg") >= 1) { Destroy(TachImage); }


    }

    // Update is called once per frame
    void Update() {
        FlgCheck();
        if (Input.GetKeyDown(KeyCode.Escape)) { SubMode(); }
    }

    public void Tach() {
        PlayerPrefs.SetInt("OdoriFlg", 1);
        Destroy(TachImage);
    }

    public void OnSlider() {
        Time.timeScale = Tscale.value;
    }

    public void OnSliderM1() {
        // Steps of 0.1 do not land exactly on zero, so values at or below 0.1 snap to 0. For
        // example, 0.3 goes to about 0.2, then about 0.1, then 0.
        if (Time.timeScale <= 0.1f) { Time.timeScale = 0.0f; }
        else {
            Time.timeScale -= 0.1f;
        }
        Tscale.value = Time.timeScale;
    }

    public void OnSliderM2() {
        // Likewise, values at or above 0.9 snap to 1, so these buttons never take the speed past
        // 1.
        if (Time.timeScale >= 0.9f) { Time.timeScale = 1.0f; }
        else {
            Time.timeScale += 0.1f;
        }
        Tscale.value = Time.timeScale;
    }

    public void Stop() {
        if (!stopFlg) {
            // The current speed is saved so that resuming restores it rather than 1.
            scale = Time.timeScale;
            Time.timeScale = 0;
            stopFlg = !stopFlg;
            Tscale.value = Time.timeScale;
            previewText.text = "再開";
        }
        else {
            Time.timeScale = scale;
            stopFlg = !stopFlg;
            Tscale.value = Time.timeScale;
            previewText.text = "一時停止";
        }
    }

    public void DefaultButton() {
        Time.timeScale = 1.0f;
        Tscale.value = Time.timeScale;
    }

    private void FlgCheck() {
        // If timeScale is raised while paused, by the slider or the step buttons, the paused state
        // is dropped and the label reverts. Otherwise a later Stop would restore the old saved
        // speed.
        if (stopFlg && Time.timeScale != 0) { stopFlg = false; previewText.text = "一時停止"; }
    }

    public void OnMaterial() {
        index++;
        // Wraps index to 0 after the last element.
        if (index > GroundMaterial.Length - 1) {
            index = 0;
        }
        ground.GetComponent<Renderer>().material = GroundMaterial[index];
    }

    public void OnOption() {
        // Reads the Animator's current "On" bool and writes back its inverse, so each call toggles
        // the options panel.
        flg = option.GetComponent<Animator>().GetBool("On");
        if (flg) {
            flg = false;
            option.GetComponent<Animator>().SetBool("On", flg);
        } else {
            flg = true;
            option.GetComponent<Animator>().SetBool("On", flg);
        }
    }

    public void Onkatase() {
        anim.SetBool("kandera", false);
        anim.SetBool("katase", true);
        anim.SetBool("awaji", false);
        anim.SetBool("ueno", false);
        anim.SetBool("ichiya", false);
        taiko.SetActive(false);
        console.text = ConsoleText1;
    }

    public void Onkandera() {
        anim.SetBool("kandera", true);
        anim.SetBool("katase", false);
        anim.SetBool("awaji", false);
        anim.SetBool("ueno", false);
        anim.SetBool("ichiya", false);
        taiko.SetActive(false);
        console.text = ConsoleText2;
    }
    public void OnAwaji() {
        anim.SetBool("katase", false);
        anim.SetBool("kandera", false);
        anim.SetBool("awaji", true);
        anim.SetBool("ueno", false);
        anim.SetBool("ichiya", false);
        taiko.SetActive(false);
        console.text = ConsoleText3;
    }
    public void OnUeno() {
        anim.SetBool("katase", false);
        anim.SetBool("kandera", false);
        anim.SetBool("awaji", false);
        anim.SetBool("ueno", true);
        anim.SetBool("ichiya", false);
        taiko.SetActive(false);
        console.text = ConsoleText4;
    }

    public void OnIchiya() {
        anim.SetBool("katase", false);
        anim.SetBool("kandera", false);
        anim.SetBool("awaji", false);
        anim.SetBool("ueno", false);
        anim.SetBool("ichiya", true);
        taiko.SetActive(false);
        console.text = ConsoleText5;
    }

    public void SubMode() {
        // Loads the scene by build index 1, not by name.
        Application.LoadLevel(1);
    }


}
