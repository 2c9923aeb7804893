using UnityEngine;

public class CamNumber : MonoBehaviour {
    private Transform camtrans;
	// Use this for initialization
	void Start () {
        this.camtrans = Camera.main.transform;
	}
	
	// Update is called once per frame
	void Update () {

        // Turns this object toward the main camera every frame.
        this.transform.LookAt(this.camtrans);
	}
}
