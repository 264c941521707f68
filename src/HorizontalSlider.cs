/*
 * The horizontal twin of VerticalSlider, behind the volume settings. The first touch inside the
 * renderer bounds drags the handle between xMin and xMax relative to the camera, and
 * percentageHeight reports its place: 0 at xMin and 100 at xMax. With no drag the handle shows
 * the percentage set from outside. It works while paused, when the settings panel shows.
 */
using UnityEngine;

public class HorizontalSlider : MonoBehaviour
{
	public float xMax;
	public float xMin;
	public float percentageHeight = 100;
	/// <summary>
	/// NaN means no drag is in progress; otherwise it holds the finger-to-handle offset taken when
	/// the drag began.
	/// </summary>
	private float xOffset = float.NaN;

	void Update ()
	{
		Vector3 point = (Input.touchCount == 0) ? new Vector3(10000, 10000, 0) : Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
		Bounds bounds = GetComponent<Renderer>().bounds;
		if (xOffset != xOffset)
		{
			if (point.x > bounds.min.x && point.x < bounds.max.x && point.y > bounds.min.y && point.y < bounds.max.y)
			{
				xOffset = transform.position.x - point.x;
			}
		}
		else if (!Input.GetMouseButton(0) && Input.touchCount != 1)
		{
			xOffset = float.NaN;
		}

		float left = xMin + Camera.main.transform.position.x;
		float x = (xOffset != xOffset) ? left + percentageHeight / 100 * (xMax - xMin) : point.x + xOffset;
		x = Mathf.Clamp(x, left, xMax + Camera.main.transform.position.x);
		transform.position = new Vector3(x, transform.position.y, transform.position.z);
		percentageHeight = (x - left) / (xMax - xMin) * 100;
	}
}
