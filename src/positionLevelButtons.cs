/*
 * Runs a five-slot carousel of level buttons built from this object's children, where child
 * indices wrap between 0 and maxLevel. IncreaseLevel or DecreaseLevel changes level, then
 * SetPositions works out the neighbouring indices, turns off every child's button components and
 * locks out further commands. Update then animates four children across the slots over maxFrames +
 * 1 frames, using the direction in movingRight. When the animation ends, it unlocks commands and
 * turns the centre child's components back on. Each index up to maxLevel must have a matching
 * child, because GetChild is called with those indices.
 */
using UnityEngine;

public class positionLevelButtons : MonoBehaviour {
    
	/// <summary>
	/// World positions of the five slots from left to right; Update moves children between
	/// neighbouring slots.
	/// </summary>
	public Vector3 farLeft;
	public Vector3 left;
	public Vector3 centre;
	public Vector3 right;
	public Vector3 farRight;
	/// <summary>
	/// Index of the centred child, kept between 0 and maxLevel by IncreaseLevel and DecreaseLevel.
	/// </summary>
	public int level = 0;
	/// <summary>
	/// Child indices one and two steps either side of level, with wrap-around; SetPositions sets
	/// them before each animation.
	/// </summary>
	private int prePre;
	private int pre;
	private int post;
	private int postPost;
	public int maxLevel = 4;
	/// <summary>
	/// Animation step count; Update uses frame/maxFrames as the Lerp factor, running from 0 up to
	/// exactly 1.
	/// </summary>
	private int frame;
	/// <summary>
	/// Uniform scales for the centre slot, the left and right slots, and the far slots.
	/// </summary>
	public float mainScale = 2f;
	public float sideScale = 1.5f;
	public float awayScale = 0.5f;
	/// <summary>
	/// False while an animation runs, so IncreaseLevel and DecreaseLevel do nothing until Update
	/// finishes.
	/// </summary>
	private bool takesCommands = true;
	/// <summary>
	/// Direction of the current animation: true means children shift one slot to the right.
	/// </summary>
	private bool movingRight = false;
	public int maxFrames = 8;
	
	/// <summary>
	/// Turns off the button components on every child, then turns on only those on the child at
	/// level; it sets no positions or scales.
	/// </summary>
	void Start () {
		foreach(Transform child in this.transform){
			if(child.GetComponent<buttonLoadScene>()){
				child.GetComponent<buttonLoadScene>().enabled = false;
			}
			if(child.GetComponent<LevelButton>()){
				child.GetComponent<LevelButton>().active = false;
			}
			if(child.GetComponent<buttonLoadURL>()){
				child.GetComponent<buttonLoadURL>().enabled = false;
			}
		}
		if(this.transform.GetChild(level).GetComponent<buttonLoadScene>()){
			this.transform.GetChild(level).GetComponent<buttonLoadScene>().enabled = true;
		}
		if(this.transform.GetChild(level).GetComponent<LevelButton>()){
			this.transform.GetChild(level).GetComponent<LevelButton>().active = true;
		}
		if(this.transform.GetChild(level).GetComponent<buttonLoadURL>()){
			this.transform.GetChild(level).GetComponent<buttonLoadURL>().enabled = true;
		}
	}
	
	/// <summary>
	/// Wrap example with maxLevel 4 and level 0: pre = 4, post = 1, prePre = 3, postPost = 2. It
	/// must run after level and movingRight have been updated.
	/// </summary>
	void SetPositions(){
		pre = level != 0 ? level - 1 : maxLevel;
		post = level != maxLevel ? level + 1 : 0;
		prePre = pre != 0 ? pre - 1 : maxLevel;
		postPost = post != maxLevel ? post + 1 : 0;
		// Every child is switched off here, including the new centre, so no button responds
		// mid-animation.
		for(int x = 0;x < this.transform.childCount;x ++){
			Transform child = this.transform.GetChild(x);
			if(child.GetComponent<buttonLoadScene>()){
				child.GetComponent<buttonLoadScene>().enabled = false;
			}
			if(child.GetComponent<LevelButton>()){
				child.GetComponent<LevelButton>().active = false;
			}
			if(child.GetComponent<buttonLoadURL>()){
				child.GetComponent<buttonLoadURL>().enabled = false;
			}
			// Children outside the five tracked indices are moved 1000 units up.
			if(x != prePre && x != pre && x != level && x != post && x != postPost){
				child.Translate(0, 1000, 0);
			}
		}
		// Starts the animation in Update and blocks new commands until it finishes.
		takesCommands = false;
	}

	/// <summary>
	/// Each frame of an animation sets position and scale from fixed slot values, not from the
	/// current transform, so the motion is exact and repeatable.
	/// </summary>
	void Update () {
		if(!takesCommands){
			// After IncreaseLevel, children shift left: the new level comes from right to centre,
			// and prePre goes out to farLeft at awayScale.
			if(!movingRight){
				this.transform.GetChild(prePre).position = Vector3.Lerp(left, farLeft, (float)frame/maxFrames);
				this.transform.GetChild(pre).position = Vector3.Lerp(centre, left, (float)frame/maxFrames);
				this.transform.GetChild(level).position = Vector3.Lerp(right, centre, (float)frame/maxFrames);
				this.transform.GetChild(post).position = Vector3.Lerp(farRight, right, (float)frame/maxFrames);
				
				this.transform.GetChild(prePre).localScale = Vector3.Lerp(new Vector3(sideScale, sideScale, sideScale), new Vector3(awayScale, awayScale, awayScale), (float)frame/maxFrames);
				this.transform.GetChild(pre).localScale = Vector3.Lerp(new Vector3(mainScale, mainScale, mainScale), new Vector3(sideScale, sideScale, sideScale), (float)frame/maxFrames);
				this.transform.GetChild(level).localScale = Vector3.Lerp(new Vector3(sideScale, sideScale, sideScale), new Vector3(mainScale, mainScale, mainScale), (float)frame/maxFrames);
				this.transform.GetChild(post).localScale = Vector3.Lerp(new Vector3(awayScale, awayScale, awayScale), new Vector3(sideScale, sideScale, sideScale), (float)frame/maxFrames);
			} else {
				// After DecreaseLevel, children shift right: the new level comes from left to
				// centre, and postPost goes out to farRight.
				this.transform.GetChild(pre).position = Vector3.Lerp(farLeft, left, (float)frame/maxFrames);
				this.transform.GetChild(level).position = Vector3.Lerp(left, centre, (float)frame/maxFrames);
				this.transform.GetChild(post).position = Vector3.Lerp(centre, right, (float)frame/maxFrames);
				this.transform.GetChild(postPost).position = Vector3.Lerp(right,farRight, (float)frame/maxFrames);
				
				this.transform.GetChild(pre).localScale = Vector3.Lerp(new Vector3(awayScale, awayScale, awayScale), new Vector3(sideScale, sideScale, sideScale), (float)frame/maxFrames);
				this.transform.GetChild(level).localScale = Vector3.Lerp(new Vector3(sideScale, sideScale, sideScale), new Vector3(mainScale, mainScale, mainScale), (float)frame/maxFrames);
				this.transform.GetChild(post).localScale = Vector3.Lerp(new Vector3(mainScale, mainScale, mainScale), new Vector3(sideScale, sideScale, sideScale), (float)frame/maxFrames);
				this.transform.GetChild(postPost).localScale = Vector3.Lerp(new Vector3(sideScale, sideScale, sideScale), new Vector3(awayScale, awayScale, awayScale), (float)frame/maxFrames);

			}
			
			frame++;
			// The last drawn frame has frame == maxFrames (factor 1); the next increment ends the
			// animation and turns on the centre child's components.
			if(frame > maxFrames){
				takesCommands = true;
				frame = 0;
				if(this.transform.GetChild(level).GetComponent<buttonLoadScene>()){
					this.transform.GetChild(level).GetComponent<buttonLoadScene>().enabled = true;
				}
				if(this.transform.GetChild(level).GetComponent<LevelButton>()){
					this.transform.GetChild(level).GetComponent<LevelButton>().active = true;
				}
				if(this.transform.GetChild(level).GetComponent<buttonLoadURL>()){
					this.transform.GetChild(level).GetComponent<buttonLoadURL>().enabled = true;
				}
			}
		}
	}
	/// <summary>
	/// Moves to the next index, wrapping from maxLevel to 0; calls made during an animation are
	/// ignored.
	/// </summary>
	public void IncreaseLevel(){
		if(takesCommands){
			level ++;
		
			if(level > maxLevel){
				level = 0;
			}
			movingRight = false;
			SetPositions();
		}
	}
	
	/// <summary>
	/// Moves to the previous index, wrapping from 0 to maxLevel; calls made during an animation are
	/// ignored.
	/// </summary>
	public void DecreaseLevel(){
		if(takesCommands){
			level --;
			if(level < 0){
				level = maxLevel;
			}
			movingRight = true;
			SetPositions();
		}
	}
}
