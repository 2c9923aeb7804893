using UnityEngine;

public class dontYaxis : MonoBehaviour {
    public GameObject hip;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 position = hip.transform.position;
		// Pins hip to world y = 0 every frame, whatever the animation does to its height.
		position.y = 0; hip.transform.position = position;
	}
}
