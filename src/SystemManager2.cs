/*
 * Shows one of five objects at a time, chosen by the On handlers. Start shows the first and resets
 * timeScale to 1. OnNum sets every object in Num active or inactive to match the given toggle, and
 * Escape loads build index 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class SystemManager2 : MonoBehaviour {
    public GameObject Katase;
    public GameObject Kandera;
    public GameObject Awaji;
    public GameObject Ueno;
    public GameObject Ichiya;

    public GameObject[] Num = new GameObject[5];


    public void OnNum(Toggle tog) {

        bool flg = tog.isOn;
        if (flg == false) {
            // All five slots of Num are visited, so every element must be assigned.
            for (int i = 0; i < Num.Length; i++) { Num[i].SetActive(false); }
        }else {
            for (int i = 0; i < Num.Length; i++) { Num[i].SetActive(true); }
        }
        
    }
    // Use this for initialization
    void Start () {
        // timeScale is global and carries over between scenes, so it is reset here in case the
        // previous scene slowed or paused it.
        Time.timeScale = 1.0f;
        this.OnKatase();
    }
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKeyDown(KeyCode.Escape)) { this.MainMode(); }
	}

    /// <summary>
    /// Each handler sets all five objects explicitly, so the result does not depend on which object
    /// was shown before.
    /// </summary>
    public void OnKatase() {
        Katase.SetActive(true);
        Kandera.SetActive(false);
        Awaji.SetActive(false);
        Ueno.SetActive(false);
        Ichiya.SetActive(false);
    }
    public void OnKandera() {
        Katase.SetActive(false);
        Kandera.SetActive(true);
        Awaji.SetActive(false);
        Ueno.SetActive(false);
        Ichiya.SetActive(false);
    }
    public void OnAwaji() {
        Katase.SetActive(false);
        Kandera.SetActive(false);
        Awaji.SetActive(true);
        Ueno.SetActive(false);
        Ichiya.SetActive(false);
    }
    public void OnUeno() {
        Katase.SetActive(false);
        Kandera.SetActive(false);
        Awaji.SetActive(false);
        Ueno.SetActive(true);
        Ichiya.SetActive(false);
    }
    public void OnIchiya() {
        Katase.SetActive(false);
        Kandera.SetActive(false);
        Awaji.SetActive(false);
        Ueno.SetActive(false);
        Ichiya.SetActive(true);
    }

    public void MainMode() {
        Application.LoadLevel(1);
    }
}
