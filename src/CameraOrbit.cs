/*
 * Orbits a transform, by default the main camera, around a point using mouse input in LateUpdate.
 * Dragging with the left or right button changes the yaw x and pitch y, the wheel changes
 * distance, and the middle button pans the two offsets. Each frame the rotation is rebuilt from y
 * and x, and the position is the rotated offset vector. That vector is added to the target's
 * position only when AutoTarget is on.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CameraOrbit : MonoBehaviour {
	//①回転される対象
	[Tooltip("回転させる対象※主にカメラ")][SerializeField]
	public Transform rotatetarget;

	//③カメラを注視させる目標
	[SerializeField][Tooltip("目標")]
	public Transform targetobj;

	//④カメラとターゲットの間の距離
	[Tooltip("対象との距離")][SerializeField]
	public float distance = 8.5f;
	[SerializeField][Tooltip("y軸のオフセット")]
	public float offset = 1.0f;
	[SerializeField][Tooltip("X軸のオフセット")]
	public float offsetX;

	/// x/yの回転速度
	private float xspeed = 100.0f;
	private float yspeed = 100.0f;
	/// y軸の制限
	private int yMaxLimit = 80;
	private int yMinLimit = -80;
	private float x = 90.0f;
	public float yPositonLimit;
	private float y;

	private float delta;

	public float MouseScrollWheelAcsell = 10.0f;
	public bool AutoTarget;
	// Use this for initialization
	void Start () {
		if (rotatetarget == null) {
			rotatetarget = Camera.main.transform;
		}
		if (targetobj == null) {
			targetobj = GameObject.Find ("Cube").transform;
		}
	}
	public void AutoTargetChenge(){
		AutoTarget = !AutoTarget;
	}
	void Update () {
		Debug.Log ("x" + x);
		Debug.Log ("y" + y);
	}
	void LateUpdate(){
		if (targetobj != null) {

			// A positive wheel value shrinks distance. With MouseScrollWheelAcsell at 10, a 0.1
			// step moves the camera 1 unit closer. Distance has no bound here.
			delta = Input.GetAxis ("Mouse ScrollWheel");
			distance += delta * MouseScrollWheelAcsell * -1.0f;
			if (Input.GetMouseButton (0)) {
				x += (Input.GetAxis ("Mouse X") * xspeed * 0.1f);
				y -= (Input.GetAxis ("Mouse Y") * yspeed * 0.1f);
			}
			if (Input.GetMouseButton (1)) {
				x += (Input.GetAxis ("Mouse X") * xspeed * 0.1f);
				y -= (Input.GetAxis ("Mouse Y") * yspeed * 0.1f);
				// Right-drag rotates like left-drag but also zeroes both offsets, recentring the
				// orbit.
				offset = 0.0f;
				offsetX = 0.0f;
			}
			if (Input.GetMouseButton (2)) {
				offset += (Input.GetAxis ("Mouse Y") * -1.0f);
				offsetX += (Input.GetAxis ("Mouse X") * -1.0f);
			}

			// Pitch is kept within -80..80 degrees so the camera cannot pass over the top. Yaw x
			// is left unbounded.
			y = ClampAngle (y, yMinLimit, yMaxLimit);
			Quaternion rotation = Quaternion.Euler (y, x, 0.0f);

			if (rotatetarget != null) {//回転するオブジェクトの初期値を入れる
				rotatetarget.rotation = rotation;
				if(AutoTarget){
				// The local vector (offsetX, offset, -distance) is rotated into world space. For
				// example, y=0, x=90, offsetX 0, offset 1 and distance 8.5 give (-8.5, 1, 0)
				// relative to the target.
				rotatetarget.position = Quaternion.Euler (y, x, 0.0f) * new Vector3 (offsetX ,offset, -distance) + targetobj.position;
				}else{
				rotatetarget.position = Quaternion.Euler (y, x, 0.0f) * new Vector3 (offsetX ,offset, -distance);
			}
			}
		}
	}
	/// <summary>
	/// Wraps an angle just past ±360 once and then clamps it. With limits of ±80 the clamp decides
	/// the result, so 100 becomes 80.
	/// </summary>
	private float ClampAngle(float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
	
	private void ClampDistance() {
		if (rotatetarget.transform.position.y <= targetobj.position.y + yPositonLimit) {//x,y,zから三角形の角度を求める（今はy）
			Vector3 trans = rotatetarget.position;
			trans.y = targetobj.position.y + yPositonLimit;
			rotatetarget.transform.position = trans;
		}
	}
}
