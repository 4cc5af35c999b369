/*
 * Measures a RectTransform's world-space velocity on each physics step and can average it over
 * recent samples. Velocity stays zero when the object has no RectTransform.
 */
using UnityEngine;
using System.Collections.Generic;

public class MeasureUISpeed : MonoBehaviour
{
	public Vector3 velocity;
	private Vector3 savedPosition;
	public int smoothing = 1;

	void Start()
	{
		list = new List<Vector3>();
		// Values below 1 are clamped to 1, and a value of 1 returns the raw per-step velocity.
		smoothing = smoothing > 1 ? smoothing : 1;
		velocity = new Vector3 (0, 0, 0);
		rt = GetComponent<RectTransform> ();
		if (rt) {
			savedPosition = rt.position;
		}
	}

	private void FixedUpdate()
	{
		if (rt) {
			Vector3 v = (rt.position - savedPosition) / Time.fixedDeltaTime;
			velocity = SmoothVector3 (v, smoothing);
			savedPosition = rt.position;
		}
	}

	private RectTransform rt;
	private List<Vector3> list;

	/// <summary>
	/// Trims the history to k-1 entries before inserting the new sample, so the average covers at
	/// most k samples. With k = 3 and samples a, b, c, d, the result after d is (d+c+b)/3.
	/// </summary>
	private Vector3 SmoothVector3(Vector3 v, int k)
	{
		if (k > 1) {
			for (int i = list.Count - 1; i >= k - 1; --i) {
				list.RemoveAt (i);
			}
			list.Insert (0, v);

			Vector3 sum = new Vector3 (0, 0, 0);
			for (int i = 0; i < list.Count; ++i) {
				sum += list [i];
			}
			return sum / list.Count;
		}
		return v;
	}
}
