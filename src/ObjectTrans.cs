/*
 * Rotates every object tagged "obj" about its local y axis in fixed steps. The objects are
 * collected once in Awake, so objects tagged later are not included. ObjTR turns them by 90
 * degrees and also sets each world z to 0, ObjTL turns them back by 90 degrees, and RotationButton
 * turns them by 30.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectTrans : MonoBehaviour {
    private GameObject[] obj;

    // Use this for initialization
    void Awake() {
        obj = GameObject.FindGameObjectsWithTag("obj");
    }

    void Start() {
    }

    public void ObjTR() {
       

        for (int i = 0; i < obj.Length; i++) {
            obj[i].transform.Rotate(new Vector3(0.0f, 90.0f, 0.0f));
            Vector3 position = obj[i].transform.position;
            position.z = 0.0f; obj[i].transform.position = position;


        }
    }

    public void ObjTL() {
        
       for(int i=0; i < obj.Length; i++) {
            obj[i].transform.Rotate(new Vector3(0.0f, -90.0f, 0.0f));
        }
    }
    public void RotationButton() {
        for (int i = 0; i < obj.Length; i++) {
            obj[i].transform.Rotate(new Vector3(0.0f, 30.0f, 0.0f));
        }
    }
}
