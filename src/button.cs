/*
 * Turns a sprite into a touch or mouse button. Each Update checks whether the pointer lies inside
 * the renderer's bounds, shows the on or off sprite, and calls Action on a release over the
 * button; subclasses supply Action. When inactiveOnPause is set and Constants reports a pause,
 * input is ignored and the sprite is left unchanged.
 */
using UnityEngine;

public abstract class button : MonoBehaviour {
	public Sprite on;
	public Sprite off;
	public bool inactiveOnPause;
	bool touched;
	SpriteRenderer sr;
	Constants constants;
	Vector3 point;
	Vector3 oldPoint = Vector3.zero;
	bool touchedLastFrame;
	bool stayOffUntilNoInput;
	public bool doesTimeOut;
	public float timeOut;
	float timeElapsed;

	public void Awake () {
		sr = GetComponent<SpriteRenderer>();
		constants = GameObject.Find("CONSTANT").GetComponent<Constants>();
	}
	
	public void Update () {
		if(doesTimeOut)
			timeElapsed = (touched) ? timeElapsed + Time.deltaTime : 0;
		if(!inactiveOnPause || !constants.pause){
			// With no touch and no mouse press, point keeps its last value, which the release
			// check below relies on.
			point = (Input.touchCount == 1) ? Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position) : point;
			if(Input.GetMouseButton(0)){
				point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			}
			// The button counts as held when a press starts inside it this frame, or when it was
			// held last frame and both the previous and current points lie inside.
			if(!stayOffUntilNoInput &&
			   ((Input.touchCount == 1 || Input.GetMouseButton(0)) &&
			   (point.x > GetComponent<Renderer>().bounds.min.x && 
				point.x < GetComponent<Renderer>().bounds.max.x &&
			    point.y > GetComponent<Renderer>().bounds.min.y &&
			    point.y < GetComponent<Renderer>().bounds.max.y && 
			    !touchedLastFrame) ||
			   (
			   (Input.touchCount == 1 || Input.GetMouseButton(0)) &&
			   (point.x > GetComponent<Renderer>().bounds.min.x && 
			    point.x < GetComponent<Renderer>().bounds.max.x &&
			    point.y > GetComponent<Renderer>().bounds.min.y &&
			    point.y < GetComponent<Renderer>().bounds.max.y &&
			    oldPoint.x > GetComponent<Renderer>().bounds.min.x && 
				oldPoint.x < GetComponent<Renderer>().bounds.max.x &&
			    oldPoint.y > GetComponent<Renderer>().bounds.min.y &&
			    oldPoint.y < GetComponent<Renderer>().bounds.max.y && 
			    touchedLastFrame)))){
				touched = true;
			} else {
				touched = false;
				// A press that slides in from outside locks the button off until all input ends.
				if((Input.touchCount == 1 || Input.GetMouseButton(0)) &&
				   (point.x > GetComponent<Renderer>().bounds.min.x && 
				 	point.x < GetComponent<Renderer>().bounds.max.x &&
					point.y > GetComponent<Renderer>().bounds.min.y &&
				 	point.y < GetComponent<Renderer>().bounds.max.y &&
				 	touchedLastFrame)) {
					stayOffUntilNoInput = true;
				}
				if(Input.touchCount == 0 && !Input.GetMouseButton(0) && touchedLastFrame &&
				   (point.x > GetComponent<Renderer>().bounds.min.x && 
					 point.x < GetComponent<Renderer>().bounds.max.x &&
					 point.y > GetComponent<Renderer>().bounds.min.y &&
					 point.y < GetComponent<Renderer>().bounds.max.y && !stayOffUntilNoInput)) {
					// When timing out is on, Action fires only if the press lasted at most timeOut
					// seconds.
					if(!doesTimeOut || timeElapsed <= timeOut){
						Action();
					}
				}
			}
			if(stayOffUntilNoInput && Input.touchCount == 0 && !Input.GetMouseButton(0)) {
				stayOffUntilNoInput = false;
			}
			touchedLastFrame = Input.touchCount == 1 || Input.GetMouseButton(0);
			oldPoint = point;
			sr.sprite = (touched) ? on : off;
		}
	}
	
	public virtual void Action () {
	}
}
