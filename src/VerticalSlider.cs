/*
 * Makes a vertical slider handle that the first touch can drag. A touch inside the renderer bounds
 * grabs the handle and records the offset between finger and handle. The handle then follows the
 * finger until input ends. It is clamped between yMin and yMax relative to the camera, and its
 * place is reported as percentageHeight: 100 at yMin and 0 at yMax. Nothing moves while
 * Constants.pause is set.
 */
using UnityEngine;
using System.Timers;
using UnityEngine.UI;

public class VerticalSlider : MonoBehaviour
{
	public float yMax;
	public float yMin;
	
	private bool buttonActive;
	public float percentageHeight = 100;
	/// <summary>
	/// NaN means no drag is in progress; otherwise it holds the finger-to-handle offset taken when
	/// the drag began.
	/// </summary>
	private float yOffset = float.NaN;
	private Constants constants;
	
	// Use this for initialization
	void Start ()
	{
		constants = GameObject.Find ("CONSTANT").GetComponent<Constants> ();
		// The handle starts 0.96 below yMin, so the first unpaused Update clamps it up to yMin,
		// which gives 100 percent.
		transform.position = new Vector3(transform.position.x, yMin-0.96f, transform.position.z);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if (!constants.pause) {
			// With no touch the point is placed far away so that the bounds test below fails.
			Vector3 point = (Input.touchCount == 0) ? new Vector3(10000, 10000, 0) : Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			// NaN is the only value not equal to itself, so this branch runs only when no drag is
			// active.
			if (yOffset != yOffset)
			{
				if (point.x > GetComponent<Renderer>().bounds.min.x)
				{
					if (point.x < GetComponent<Renderer>().bounds.max.x)
					{
						if (point.y > GetComponent<Renderer>().bounds.min.y)
						{
							if (point.y < GetComponent<Renderer>().bounds.max.y)
							{
								buttonActive = true;
								yOffset = transform.position.y-point.y;
							}
						}
					}
				}
			}
			else if (!Input.GetMouseButton(0) && Input.touchCount != 1)
			{
				// The drag ends once neither the mouse button nor exactly one touch is held.
				buttonActive = false;
				yOffset = float.NaN;
			}
			
			if (buttonActive)
			{
				// Keeping the offset stops the handle from jumping to put its centre under the
				// finger.
				transform.position = new Vector3(transform.position.x, point.y+yOffset, transform.position.z);
			}
			
			
			//STOP BUTTON MOVING WHEN BAR HITS SIDES
			float y = transform.position.y;
			
			if (y > yMax + Camera.main.transform.position.y) {
				transform.Translate (new Vector3 (0, yMax + Camera.main.transform.position.y - y, 0));
			}
			else if (y < yMin + Camera.main.transform.position.y) {
				transform.Translate (new Vector3 (0, yMin + Camera.main.transform.position.y - y, 0));
			}
			// Example: yMin 0, yMax 4, camera y 0 and handle at 1 give 25, which the next line
			// inverts to 75.
			percentageHeight = (transform.position.y - yMin - Camera.main.transform.position.y) / (yMax - yMin) * 100;
			percentageHeight = 100 - percentageHeight;
		}
	}
}
