/*
 * Shows Constants.score on exactly four showDigit children, with the ones digit in child 0.
 */
using UnityEngine;

public class showScore : scoreSystem {

	void Update () {
		int scoreValue = GameObject.Find("CONSTANT").GetComponent<Constants>().score ;
		
		char[] score = scoreValue.ToString().ToCharArray();
		System.Array.Reverse(score);
		// Unused places get -1 (blank), so 42 gives 2, 4, blank, blank; only the four lowest
		// digits are written.
		for(int x = 0;x < 4;x ++){
			int thisScore = x < score.Length ? (int)char.GetNumericValue(score[x]) : -1;
			this.transform.GetChild(x).GetComponent<showDigit>().value = thisScore;
		}
	}
}
