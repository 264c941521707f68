/*
 * Shows the coin total from Constants.TotalCoins once at Start, across all showDigit children.
 */
using UnityEngine;

public class showTotalCoins : scoreSystem {
	private int score;

	void Start () {
		score = GameObject.Find("CONSTANT").GetComponent<Constants>().TotalCoins();
		
		char[] scoreChars = score.ToString().ToCharArray();
		System.Array.Reverse(scoreChars);

		// Loops over every child rather than a fixed four, blanking the places above the highest
		// digit.
		for(int x = 0;x < this.transform.childCount;x ++){
			int thisScore = x < scoreChars.Length ? (int)char.GetNumericValue(scoreChars[x]) : -1;
			this.transform.GetChild(x).GetComponent<showDigit>().value = thisScore;
		}
	}

}
