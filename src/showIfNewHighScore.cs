/*
 * Stays hidden until the player's score beats the stored high score for the current chapter and
 * level, then shows itself. Once the player dies, it grows toward the camera over half of the
 * inherited frameRate in frames.
 */
using UnityEngine;

public class showIfNewHighScore : Coordinates {
	private bool newHighScore = false;
	private int chapter;
	private int level;
	private int highScore;
	private Player player;
	private Constants constants;
	private int deadFrame = 0;
	private bool setUp = true;
	
	void Start () {
		this.GetComponent<Renderer>().enabled = false;
		constants = GameObject.Find("CONSTANT").GetComponent<Constants>();
		player = GameObject.Find("Player").GetComponent<Player>();
	}
	
	void Update () {
		// Runs on the first Update, after every Start has run, to read the player's chapter and
		// level and parse the stored score.
		if(setUp){
			chapter = System.Array.IndexOf(chapters, player.chapter);
			level = player.level;
			highScore = int.Parse(constants.highScores[chapter][level]);
			setUp = false;
		}
		if(!newHighScore){
			// A stored score of 0 sets newHighScore without turning on the renderer; in that case
			// it shows only if the score check just below passes in the same frame.
			if(highScore == 0){
				print("no current high score");
				newHighScore = true;
			}
			if(player.score > highScore){
				print("new high score");
				newHighScore = true;
				this.GetComponent<Renderer>().enabled = true;
			}
		} else if(player.dead){
			// For example, with frameRate 60 the growth runs for 30 frames.
			float maxFrames = frameRate/2f;
			if(deadFrame < maxFrames){
				// Each Lerp starts from the current transform, so it closes a growing share of the
				// remaining gap and reaches the target exactly only when the factor is 1.
				this.transform.position = Vector3.Lerp(this.transform.position, Camera.main.transform.position + new Vector3(0, 0, 1), deadFrame/maxFrames); 
				this.transform.localScale = Vector3.Lerp(this.transform.localScale, new Vector3(16, 16, 1), deadFrame/maxFrames);
				deadFrame ++;
			}
		}
	}
}
