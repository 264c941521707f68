/*
 * Shows the part of a level's stored high score above 100, in green when it equals 3 and in red
 * otherwise.
 */
using UnityEngine;

public class showStarScore : scoreSystem {
	private int score;
	
	void Start () {
		int chapterNum = System.Array.IndexOf(chapters, this.transform.parent.parent.GetComponent<setLevelButtonBG>().chapter);
		int levelNum = int.Parse(this.transform.parent.name);
		score = int.Parse(GameObject.Find("CONSTANT").GetComponent<Constants>().highScores[chapterNum][levelNum]);
		// A stored 103 shows 3 in green, while 100 or less shows 0 in red.
		if(score > 100){
			score -= 100;
		} else {
			score = 0;
		}
		
		if(score == 3){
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
