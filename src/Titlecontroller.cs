/*
 * Runs the title screen. After 4 seconds of scaled time it shows the button and destroys the intro
 * object. A click then shows a transition image and loads NextSceneName 0.55 seconds later, and
 * the frame rate is capped at 30.
 */
using UnityEngine;
using UnityEngine.UI;


public class Titlecontroller : MonoBehaviour {
    public string NextSceneName;
    public GameObject button;
    public GameObject DestroyMovei;
    private float fream;
    private bool flg;
    private int ClickCount;
    public GameObject transImage;
    public Text varsionText;

    void Awake() { Application.targetFrameRate = 30; }
    // Use this for initialization
    void Start () {
        Time.timeScale = 1.0f;
        button.SetActive(false);

        transImage.SetActive(false);
        MyApplicationVarsion();
	}
	
	// Update is called once per frame
	void Update () {
        fream += Time.deltaTime;
        // flg makes this block run only once. It also raises ClickCount so that a later
        // OnTitleClick passes the count check.
        if(fream > 4.0f && flg == false) { button.SetActive(true); Destroy(DestroyMovei); flg = true; ClickCount++; }
    }


    public void MyApplicationVarsion() {
        varsionText.text = "ApplicationVersion:" + Application.version + "\n©Example Research Group"; }

    public void OnTitleClick() {
        // The left mouse button must also be down this frame. Otherwise the call only increases
        // ClickCount.
        if(Input.GetMouseButtonDown(0) && ClickCount >= 1 && flg) {
            button.SetActive(false);
            transImage.SetActive(true);
            Invoke("nextscene", 0.55f);
        }
        else {
            ClickCount += 1;
        }
    }

    void nextscene() {
        Application.LoadLevel(NextSceneName);
    }
}
