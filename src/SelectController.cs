/*
 * Drives a selection menu. OnButton1 shows scrolling text and sets the camera Animator's "flg1"
 * bool, and OnButton1Return reverses that and resets the image panel. OnButton2 and OnCloseButton
 * toggle a paper view, and the remaining buttons load scenes or quit. Escape closes the paper if
 * it is open, else the text view, else it loads the title scene. Once Tach has stored "ViwerFlg"
 * in PlayerPrefs, TachImage is destroyed on every later start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectController : MonoBehaviour {

    public Scrollbar scrollebar;
    public Text content;
    [SerializeField,Multiline(10)]
    public string text1;
    private Animator camAnim;
    public GameObject buttons;
    public GameObject scrolle;
    public GameObject paperScrolle;
    public bool paperActiveFlg;
    public GameObject TachImage;

    // Use this for initialization
    void Start () {
	    // The main camera must carry an Animator, because Update reads its "flg1" bool when Escape
	    // is pressed.
	    this.camAnim = Camera.main.GetComponent<Animator>();
        this.scrolle.SetActive(false);
        this.paperScrolle.SetActive(false);
        Time.timeScale = 1.0f;
        if(PlayerPrefs.GetInt("ViwerFlg") >= 1) {Destroy(TachImage);}

    }
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKeyDown(KeyCode.Escape) && paperActiveFlg) { this.OnCloseButton();
            Debug.Log("論文閉じる");
        }else if (Input.GetKeyDown(KeyCode.Escape) && camAnim.GetBool("flg1")) { this.OnButton1Return();
            Debug.Log("セレクトメニュー");
        }else if (Input.GetKeyDown(KeyCode.Escape) && camAnim.GetBool("flg1") != true) { this.OnTitle();
            Debug.Log("タイトルへ");
        }
	}

    public void Tach() {
        PlayerPrefs.SetInt("ViwerFlg", 1);
        Destroy(TachImage);
    }



    public void OnButton1() {
        this.scrollebar.value = 1.0f;
        this.content.text = text1;
        this.camAnim.SetBool("flg1", true);
        this.scrolle.SetActive(true);
        this.buttons.SetActive(false);
        
    }

    public void OnButton1Return() {
        // The panel is looked up by path on every call, so an ImageAnimation must exist at
        // "Canvas/Panel". Inter sends that panel back to its first image.
        GameObject.Find("Canvas/Panel").GetComponent<ImageAnimation>().Inter();

        this.content.text = null;
        this.camAnim.SetBool("flg1", false);
        this.scrolle.SetActive(false);
        this.buttons.SetActive(true);
    }

    public void OnButton2() {
        this.paperScrolle.SetActive(true);
        paperActiveFlg = true;
        
    }
    public void OnCloseButton() {
        this.paperScrolle.SetActive(false);
        paperActiveFlg = false;
    }


    public void OnButton3() {
        Application.LoadLevel("Main");
    }

    public void OnButton4() {
        Application.LoadLevel("Sub01");
    }

    public void OnTitle() {
        Application.LoadLevel("Title");
    }
    public void OnExitButton() { Application.Quit(); }
}
