/*
 * Gives the chapter's level buttons the win border sprites for each level whose stored high score
 * is at least 100.
 */
using UnityEngine;

public class setLevelButtonBG : Coordinates {
	public string chapter;
	public Sprite winBorderUp;
	public Sprite winBorderDown;
	
	void Start () {
		// The chapter name is looked up in the inherited chapters array to find the row of
		// highScores.
		int chapterNum = System.Array.IndexOf(chapters, chapter);
		Constants constantData = GameObject.Find("CONSTANT").GetComponent<Constants>();
		// Score columns 1 to 5 map to children 0 to 4, and the scores are stored as strings, which
		// int.Parse converts.
		for(int x = 1;x <= 5;x ++){
			if(int.Parse(constantData.highScores[chapterNum][x]) >= 100){
				this.transform.GetChild(x - 1).GetComponent<SpriteRenderer>().sprite = winBorderUp;
				this.transform.GetChild(x - 1).GetComponent<buttonLoadScene>().on = winBorderDown;
				this.transform.GetChild(x - 1).GetComponent<buttonLoadScene>().off = winBorderUp;
			}
		}
	}
}
