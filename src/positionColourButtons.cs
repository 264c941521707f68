/*
 * Runs a carousel of its children. The selected index level sits at the centre with up to three
 * neighbours on each side, and the indices wrap around the ends. IncreaseLevel and DecreaseLevel
 * change level only while no slide is running. They recompute the neighbour indices in
 * SetPositions, which starts a slide. Update then lerps the tracked children between seven slot
 * positions and three scales over maxFrames+1 frames, and accepts new commands once the slide is
 * done. Children outside the seven tracked indices are moved away along their y axis.
 */
using UnityEngine;
using System.Timers;

public class positionColourButtons : MonoBehaviour
{
	public int maxLevel = 4;
	public int level = 0;
	/// <summary>
	/// Child indices one, two and three places before and after level, wrapping at 0 and maxLevel.
	/// </summary>
	private int prePrePre;
	private int prePre;
	private int pre;
	private int post;
	private int postPost;
	private int postPostPost;
	
	/// <summary>
	/// World positions of the seven slots, from far-far-left to far-far-right.
	/// </summary>
	public Vector3 farFarLeft;
	public Vector3 farLeft;
	public Vector3 left;
	public Vector3 centre;
	public Vector3 right;
	public Vector3 farRight;
	public Vector3 farFarRight;
	
	/// <summary>
	/// Scales for the centre, adjacent and far slots.
	/// </summary>
	public float mainScale = 1.0f;
	public float sideScale = 1.0f;
	public float nextScake = 1.0f;
	public float awayScale = 1.0f;
	
	/// <summary>
	/// Current animation frame; it resets to 0 after each slide.
	/// </summary>
	private int frame;
	private bool movingRight;
	/// <summary>
	/// True when idle; false while a slide animates.
	/// </summary>
	private bool takesCommands = true;
	/// <summary>
	/// Last frame index of a slide, so t runs from 0 to 1 inclusive.
	/// </summary>
	private int maxFrames = 15;
	
	void Awake ()
	{
		// maxLevel becomes the last child index and replaces the inspector value.
		maxLevel = transform.childCount - 1;
		
		SetPositions ();
		// This re-enables the commands that SetPositions just cleared, so no slide plays at start
		// and children keep their scene positions.
		takesCommands = true;
	}
	
	
	private void SetPositions ()
	{
		// Example: with 5 children (maxLevel 4) and level 0, pre is 4, prePre 3, prePrePre 2, post
		// 1, postPost 2 and postPostPost 3; with fewer than seven children the same index fills
		// several slots.
		pre = (level != 0) ? level - 1 : maxLevel;
		post = (level != maxLevel) ? level + 1 : 0;
		
		prePre = (pre != 0) ? pre - 1 : maxLevel;
		postPost = (post != maxLevel) ? post + 1 : 0;
		
		prePrePre = (prePre != 0) ? prePre - 1 : maxLevel;
		postPostPost = (postPost != maxLevel) ? postPost + 1 : 0;
		
		// Logs the seven indices to the console on each layout.
		print (prePrePre + " " + prePre + " " + pre + " " + level + " " + post + " " + postPost + " " + postPostPost);
		
		for (int i=0; i<transform.childCount; i++) {
			
			Transform t = transform.GetChild (i);
			
			// Only the seven tracked indices keep their place; each other child is moved 1000
			// units along its local y.
			if (!(i == prePrePre || i == prePre || i == pre || i == level || i == post || i == postPost || i == postPostPost)) {

				t.Translate (0, 1000, 0);
			}
		}
		
		// Clearing takesCommands starts the slide in Update and blocks further IncreaseLevel and
		// DecreaseLevel calls until it ends.
		takesCommands = false;
	}
	
	void Update ()
	{
		if (!takesCommands) {
			
			// After IncreaseLevel every tracked child slides one slot left and the new level
			// arrives from the right; after DecreaseLevel they slide right.
			if (!movingRight) {
				
				//farleft to farfarleft
				transform.GetChild (prePrePre).position = Vector3.Lerp (farLeft, farFarLeft, (float)frame / maxFrames);
				//left to farleft
				transform.GetChild (prePre).position = Vector3.Lerp (left, farLeft, (float)frame / maxFrames);
				//centre to left
				transform.GetChild (pre).position = Vector3.Lerp (centre, left, (float)frame / maxFrames);
				//right to centre
				transform.GetChild (level).position = Vector3.Lerp (right, centre, (float)frame / maxFrames);
				//farright to right
				transform.GetChild (post).position = Vector3.Lerp (farRight, right, (float)frame / maxFrames);
				//farfarright to farright
				transform.GetChild (postPost).position = Vector3.Lerp (farFarRight, farRight, (float)frame / maxFrames);
				
				//left to farleft
				transform.GetChild (prePre).localScale = Vector3.Lerp (new Vector3 (sideScale, sideScale, sideScale), new Vector3 (awayScale, awayScale, awayScale), (float)frame / maxFrames);
				//centre to left
				transform.GetChild (pre).localScale = Vector3.Lerp (new Vector3 (mainScale, mainScale, mainScale), new Vector3 (sideScale, sideScale, sideScale), (float)frame / maxFrames);
				//right to centre
				transform.GetChild (level).localScale = Vector3.Lerp (new Vector3 (sideScale, sideScale, sideScale), new Vector3 (mainScale, mainScale, mainScale), (float)frame / maxFrames);
				//farright to right
				transform.GetChild (post).localScale = Vector3.Lerp (new Vector3 (awayScale, awayScale, awayScale), new Vector3 (sideScale, sideScale, sideScale), (float)frame / maxFrames);
				
			} else {
				
				//farfarleft to farleft
				transform.GetChild (prePre).position = Vector3.Lerp (farFarLeft, farLeft, (float)frame / maxFrames);
				//farleft to left
				transform.GetChild (pre).position = Vector3.Lerp (farLeft, left, (float)frame / maxFrames);
				//left to centre
				transform.GetChild (level).position = Vector3.Lerp (left, centre, (float)frame / maxFrames);
				//centre to right
				transform.GetChild (post).position = Vector3.Lerp (centre, right, (float)frame / maxFrames);
				//right to farright
				transform.GetChild (postPost).position = Vector3.Lerp (right, farRight, (float)frame / maxFrames);
				//farright to farfarright
				transform.GetChild (postPostPost).position = Vector3.Lerp (farRight, farFarRight, (float)frame / maxFrames);
				
				//farleft to left
				transform.GetChild (pre).localScale = Vector3.Lerp (new Vector3 (awayScale, awayScale, awayScale), new Vector3 (sideScale, sideScale, sideScale), (float)frame / maxFrames);
				//left to centre
				transform.GetChild (level).localScale = Vector3.Lerp (new Vector3 (sideScale, sideScale, sideScale), new Vector3 (mainScale, mainScale, mainScale), (float)frame / maxFrames);
				//centre to right
				transform.GetChild (post).localScale = Vector3.Lerp (new Vector3 (mainScale, mainScale, mainScale), new Vector3 (sideScale, sideScale, sideScale), (float)frame / maxFrames);
				//right to farright
				transform.GetChild (postPost).localScale = Vector3.Lerp (new Vector3 (sideScale, sideScale, sideScale), new Vector3 (awayScale, awayScale, awayScale), (float)frame / maxFrames);
			}
			
			// With maxFrames 15, frame runs from 0 to 15, so the slide takes 16 frames and its
			// last frame uses t equal to 1.
			frame++;
			
			if (frame > maxFrames) {
				
				takesCommands = true;
				// Resetting to 0 makes the next slide start from its first slot positions.
				frame = 0;
			}
		}
	}

	/// <summary>
	/// Advancing past maxLevel wraps to 0; the call is ignored while a slide is running.
	/// </summary>
	public void IncreaseLevel()
	{
		if (takesCommands) {
			
			level++;
			
			if (level > maxLevel)
				level = 0;
			
			// Increasing moves the items left, so movingRight is false.
			movingRight = false;
			
			SetPositions ();
		}
	}
	
	public void DecreaseLevel()
	{
		if (takesCommands) {
			level--;
			
			// Stepping below 0 wraps to the last child.
			if (level < 0)
				level = maxLevel;
			
			// Decreasing moves the items right into the slots.
			movingRight = true;
			
			SetPositions ();
		}
	}
}
