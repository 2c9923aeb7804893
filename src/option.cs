/*
 * Button handlers for an options panel: reload the current scene, quit, hide the panel through its
 * Animator, pick a quality level, toggle fullscreen, or load build scene 1.
 */
using UnityEngine;

public class option : MonoBehaviour {
	public GameObject panel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Onrerode() {
		Application.LoadLevel(Application.loadedLevelName);
	}
	public void OnQuit() {
		Application.Quit();
	}
	public void Onreturn() {
		panel.GetComponent<Animator>().SetBool("On", false);
	}
	public void OnMax() {
		// Passing false leaves expensive changes, such as anti-aliasing, unapplied for now.
		QualitySettings.SetQualityLevel(5,false);
	}
	public void Onnomal() {
		QualitySettings.SetQualityLevel(3,false);
	}
	public void OnMin() {
		QualitySettings.SetQualityLevel(0,false);
	}
	public void OnFullsc() {
		Screen.fullScreen = ! Screen.fullScreen;
	}

	public void SubMode() {
		Application.LoadLevel(1);
	}
}
