using UnityEngine;
using System.Collections;

/// <summary>
/// Moves this object from where it was when enabled toward where targetpositon is now, over `time`
/// seconds.
/// </summary>
public class Liner : MonoBehaviour {
	


	[SerializeField]
	private Vector3 endPosition;
	public GameObject targetpositon;//←到達時間が来たらPlayerの位置を指定する
	[SerializeField,Range(0f,10.0f)]
	private float time = 1.0f;
	public float delay = 2.0f;
	private float startTime;
	private Vector3 startPosition;
	// Use this for initialization
	void Start () {
	}

	void OnEnable()
	{
		// A time of zero or less would divide by zero in Update, so the object jumps straight to
		// endPosition.
		if(time <= 0.0f)
		{
			this.transform.position = endPosition;
			enabled = false;
			return;
		}
		startTime = Time.timeSinceLevelLoad;
		startPosition = this.transform.position;
	}
	// Update is called once per frame
	void Update () {
		// Read every frame, so a moving target is chased rather than a fixed point.
		endPosition = targetpositon.transform.position;//そのPlayerの位置を何秒単位で送るか指定
		float diff = Time.timeSinceLevelLoad - startTime;
		if(diff > time)
		{
			this.transform.position = endPosition;
			enabled = false;
		}
		// With time 1.0 and diff 0.25 the object sits a quarter of the way; Vector3.Lerp clamps
		// rates above 1.
		float rate = diff / time;
		this.transform.position = Vector3.Lerp(startPosition, endPosition, rate);
	}
	IEnumerator followTarget()
	{
		while(true)
		{
			endPosition = targetpositon.transform.position;
			yield return new WaitForSeconds(delay);
		}
	}
	

	void OnDrawGizmosSelected()
	{
		Gizmos.DrawSphere(endPosition, 0.1f);
		Gizmos.DrawSphere(startPosition, 0.1f);
		Gizmos.DrawLine(startPosition, endPosition);
	}
}
