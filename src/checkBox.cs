/*
 * Toggles a checkbox. A touch or a mouse press inside the renderer bounds marks it touched, and
 * the setting flips on the first frame without a hit that follows a frame with one. Every frame it
 * shows the on or off sprite and calls Action when set or inAction when not. Subclasses override
 * these hooks and checkSetting, which Start runs once to load the initial state.
 */
using UnityEngine;

public class checkBox: MonoBehaviour
{
	
	public Sprite on;
	public Sprite off;
	
	private bool touched;
	private SpriteRenderer sr;
	/// <summary>
	/// point keeps its last value between frames when no new input arrives.
	/// </summary>
	private Vector3 point;
	private bool touchedLastFrame;
	
	public bool setting;
	
	// Use this for initialization
	public void Start()
	{
		sr = GetComponent<SpriteRenderer>();
		
		checkSetting();
	}

	// Update is called once per frame
	public void Update()
	{
		
		if (Input.touchCount == 1)
			point = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
		
		if (Input.GetMouseButtonDown(0))
			point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		// touchedLastFrame lets a hit followed by a miss be seen as a release.
		touchedLastFrame = touched;
		bool hit = false;
		
		if (Input.touchCount == 1 || (Input.GetMouseButtonDown(0)))
		{
			if (point.x > GetComponent<Renderer>().bounds.min.x)
			{
				if (point.x < GetComponent<Renderer>().bounds.max.x)
				{
					if (point.y > GetComponent<Renderer>().bounds.min.y)
					{
						if (point.y < GetComponent<Renderer>().bounds.max.y)
						{
							touched = true;
							hit = true;
						}
					}
				}
			}
		}
		
		if (!hit)
		{
			touched = false;
			
			if (Input.touchCount == 0 || (!Input.GetMouseButtonDown(0)))
				if (touchedLastFrame)
					setting = !setting;
		}
		
		sr.sprite = (setting) ? on : off;
		
		// Action or inAction runs every frame, not only when the setting changes.
		if (setting)
			Action ();
		else
			inAction ();
	}
	
	public virtual void checkSetting()
	{
		
	}
	
	public virtual void Action ()
	{
		
	}
	
	public virtual void inAction ()
	{
		
	}
}
