/*
 * Orbits a transform, by default the main camera, around a target, and adds touch control on
 * Android and iOS. There, one held finger calls CamMain, which reads the mouse buttons and axes. A
 * two-finger pinch changes distance by how much the spacing between the fingers changed. CamClamp
 * rebuilds rotation and position from x, y, distance and the offsets. CameraEria, set by
 * pinteractive and pointerfalse, switches between full control and wheel zoom only, and the zoom
 * buttons step distance within 2..40.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.EventSystems;

public class TouchCameraOrbit : MonoBehaviour {
	//①回転される対象
	[Tooltip("回転させる対象※主にカメラ")][SerializeField]
	public Transform rotatetarget;
	
	//③カメラを注視させる目標
	[Tooltip("目標")][SerializeField]
	public Transform targetobj;
	
	//④カメラとターゲットの間の距離
	[Tooltip("対象との距離")][SerializeField]
	public float distance = 8.5f;
	[Tooltip("y軸のオフセット")][SerializeField]
	public float offset = 1.0f;
	[Tooltip("X軸のオフセット")][SerializeField]
	public float offsetX;

	/// x/yの回転速度
	public float xspeed = 50.0f;
	public float yspeed = 50.0f;
	/// y軸の制限
	private int yMaxLimit = 80;
	private int yMinLimit = -80;
	private float x = 90.0f;
	public float yPositonLimit;
	private float y;
	
	private float delta;
	
	public float MouseScrollWheelAcsell = 10.0f;
	public bool AutoTarget;
	public bool CameraEria = true;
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

	}
	void LateUpdate(){
		if (CameraEria == true) {
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {

				int i = 0;
				// Counts only fingers still on the screen, so a finger lifted this frame is not
				// counted.
				foreach (Touch touch in Input.touches.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)) {
					i++;
				}
				//1本の指
				if (i == 1) {
					Touch touch = Input.touches.First();
					switch (touch.phase) {
					    case TouchPhase.Moved:
					    case TouchPhase.Stationary:
							CamMain ();
							break;
					}
				}
				//2本の指
				if (i == 2) {
					Touch t1 = Input.GetTouch (0);
					Touch t2 = Input.GetTouch (1);
					
					Vector2 t1PrevPos = t1.position - t1.deltaPosition;
					Vector2 t2PrevPos = t2.position - t2.deltaPosition;

					float prevMagnitude = (t1PrevPos - t2PrevPos).magnitude;
					float currentMagnitude = (t1.position - t2.position).magnitude;
			
					// Fingers moving apart make currentMagnitude larger and distance smaller, one
					// unit per pixel. For example, spacing that grows from 200 to 260 pixels
					// brings the camera 60 units closer, after which distance is clamped to 0..30.
					distance += prevMagnitude - currentMagnitude;
					if (distance >= 30) {
						distance = 30;
					}
					if (distance < 0) {
						distance = 0;
					}
					CamClamp ();
				}//2本の指の処理
			} else {
			// Other platforms take the mouse path every frame.
			CamMain();
		}
		}else {mouseDelta();}
	}
	private void CamMain(){
		if (targetobj != null) {
			mouseDelta ();
			if (Input.GetMouseButton (0)) {
				x += (Input.GetAxis ("Mouse X") * xspeed * 0.1f);
				y -= (Input.GetAxis ("Mouse Y") * yspeed * 0.1f);
			}
			if (Input.GetMouseButton (1)) {
				x += (Input.GetAxis ("Mouse X") * xspeed * 0.1f);
				y -= (Input.GetAxis ("Mouse Y") * yspeed * 0.1f);
				offset = 0.0f;
				offsetX = 0.0f;
			}
			if (Input.GetMouseButton (2)) {
				offset += (Input.GetAxis ("Mouse Y") * -1.0f);
				offsetX += (Input.GetAxis ("Mouse X") * -1.0f);
			}
      			// Rotation and position are recomputed even without input, which keeps the camera
      			// on its orbit if the target moves while AutoTarget is on.
      			CamClamp ();
		}
	}
    private float ClampAngle(float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
    /// <summary>
    /// In wheel-only mode this method applies the position itself. In full mode, CamMain calls
    /// CamClamp after it.
    /// </summary>
    private void mouseDelta(){
    	delta = Input.GetAxis ("Mouse ScrollWheel");
		distance += delta * MouseScrollWheelAcsell * -1.0f;
		if (CameraEria == false) {
			CamClamp ();
		}
        }
    private void CamClamp(){
        // Pitch is clamped to -80..80 degrees, while yaw x stays unbounded.
        y = ClampAngle (y, yMinLimit, yMaxLimit);
        Quaternion rotation = Quaternion.Euler (y, x, 0.0f);
        if (rotatetarget != null) {//回転するオブジェクトの初期値を入れる
				rotatetarget.rotation = rotation;
				if (AutoTarget) {
					// For example, y=0, x=90, offsetX 0, offset 1 and distance 8.5 place the
					// camera at (-8.5, 1, 0) from the target.
					rotatetarget.position = Quaternion.Euler (y, x, 0.0f) * new Vector3 (offsetX, offset, -distance) + targetobj.position;
				} else {
					rotatetarget.position = Quaternion.Euler (y, x, 0.0f) * new Vector3 (offsetX, offset, -distance);
				}
        }
    }
	private void ClampDistance() {
		if (rotatetarget.transform.position.y <= targetobj.position.y + yPositonLimit) {//x,y,zから三角形の角度を求める（今はy）
			Vector3 trans = rotatetarget.position;
			trans.y = targetobj.position.y + yPositonLimit;
			rotatetarget.transform.position = trans;
		}
	}
	public void CamZoomIn(){
		// Each press moves one unit. These bounds of 2 and 40 differ from the pinch bounds of 0
		// and 30.
		distance -= 1;
		if (distance <= 2f) {
			distance = 2f;
		}
		// CamMain applies the new distance at once, but only when targetobj is set.
		CamMain ();
	}
	public void CamZoomOut(){
		distance += 1;
		if (distance >= 40) {
			distance = 40;
		}
		CamMain ();
	}
	public void pinteractive(){
		CameraEria =  true;
	}
	public void pointerfalse(){
		CameraEria = false;
	}
}
