/*
 * Enables the Liner on this object every delay seconds and while a touch is held, and disables it
 * when a touch ends. Each switch from disabled to enabled runs Liner's OnEnable and so starts a
 * new move.
 */
using UnityEngine;
using System.Collections;

public class TargetChaser : MonoBehaviour {

	private Liner lin;
	public float delay = 2.0f;
	// Use this for initialization

	// Update is called once per frame
	void Start(){
		lin = GetComponent<Liner>();
		StartCoroutine(chase ());
	}
	void Update () {
		foreach (Touch touch in Input.touches) {
			switch (touch.phase) {
			case TouchPhase.Moved:
			case TouchPhase.Stationary:
				lin.enabled = true;
				Debug.Log ("タッチ中");
				break;
			case TouchPhase.Ended:
			case TouchPhase.Canceled:
				lin.enabled = false;
				Debug.Log ("タッチ終了");
				break;
			}
		}
	
	}
	IEnumerator chase(){
		// The loop runs for the object's lifetime. Enabling a Liner that is already enabled
		// changes nothing.
		while (true) {
			yield return new WaitForSeconds(delay);
			lin.enabled = true;
		}
	}
}
