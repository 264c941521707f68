/*
 * Shows a level button's high score in green when it is 100 or more, and in red otherwise.
 */
using UnityEngine;

public class showHighScore : scoreSystem {
	private int score;
	
	void Start () {
		int chapterNum = System.Array.IndexOf(chapters, this.transform.parent.parent.GetComponent<setLevelButtonBG>().chapter);
		// The parent's name must be the level number, and the grandparent must hold
		// setLevelButtonBG with the chapter.
		int levelNum = int.Parse(this.transform.parent.name);
		score = int.Parse(GameObject.Find("CONSTANT").GetComponent<Constants>().highScores[chapterNum][levelNum]);
		// Scores above 100 are shown as 100, so a stored 102 is drawn as "100" in green.
		if(score >= 100){
			score = 100;
			foreach(Transform child in this.transform){
				child.GetComponent<SpriteRenderer>().color = Color.green;
			}
		} else {
			foreach(Transform child in this.transform){
				child.GetComponent<SpriteRenderer>().color = Color.red;
			}
		}
	}
	
	void Update () {
		char[] scoreChars = score.ToString().ToCharArray();
		System.Array.Reverse(scoreChars);
		for(int x = 0;x < scoreChars.Length;x ++){
			int currScore = (int)char.GetNumericValue(scoreChars[x]);
			this.transform.GetChild(x).GetComponent<showDigit>().value = currScore;
		}
	}
}
