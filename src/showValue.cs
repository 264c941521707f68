/*
 * Draws the public score field on four showDigit children every frame, so setting score updates
 * the display.
 */
using UnityEngine;

public class showValue : scoreSystem {
	public int score;

	void Update () {
		char[] scoreChars = score.ToString().ToCharArray();
		System.Array.Reverse(scoreChars);
		// Places past the digit count get -1 (blank), so 7 shows as 7 followed by three blanks.
		for(int x = 0;x < 4;x ++){
			int thisScore = x < scoreChars.Length ? (int)char.GetNumericValue(scoreChars[x]) : -1;
			this.transform.GetChild(x).GetComponent<showDigit>().value = thisScore;
		}
	}
}
