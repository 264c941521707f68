/*
 * Moves a menu vertically to follow the VerticalSlider on its first child, mapping the slider's
 * percentage onto the range yMin to yMax.
 */
using UnityEngine;
using System.Timers;
using UnityEngine.UI;

public class ScrollMenu : MonoBehaviour {
	
	public float yMax;
	public float yMin;
	private Transform scrollBar;
	
	// Use this for initialization
	void Start ()
	{	
		// The menu starts at yMax, which matches the slider's initial 100 percent.
		transform.position = new Vector3(transform.position.x, yMax, transform.position.z);
		scrollBar = transform.GetChild(0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// 100 percent gives yMax and 0 gives yMin; for example yMin 0, yMax 10 and 30 percent give
		// y 3.
		float newY = yMin + (scrollBar.GetComponent<VerticalSlider>().percentageHeight / 100.0f) * (yMax - yMin);
		transform.position = new Vector3(transform.position.x, newY, transform.position.z);
		
		//STOP BUTTON MOVING WHEN BAR HITS SIDES
		float y = transform.position.y;
		
		// This clamp holds the menu inside the range if the percentage ever leaves 0 to 100.
		if (y > yMax) {
			transform.Translate (new Vector3 (0, yMax - y, 0));
		}
		else if (y < yMin) {
			transform.Translate (new Vector3 (0, yMin - y, 0));
		}
	}
}
