/*
 * Shows Constants.distance with one showDigit child per decimal digit, refreshed every frame.
 */
using UnityEngine;

public class showDistance : scoreSystem {

	void Update () {
		int scoreValue = GameObject.Find("CONSTANT").GetComponent<Constants>().distance ;
		
		char[] score = scoreValue.ToString().ToCharArray();
		// Reversing puts the ones digit first, so 305 sets children 0, 1, 2 to 5, 0, 3; children
		// beyond the digit count keep their old values.
		System.Array.Reverse(score);
		for(int x = 0;x < score.Length;x ++){
			int thisScore = (int)char.GetNumericValue(score[x]);
			this.transform.GetChild(x).GetComponent<showDigit>().value = thisScore;
		}
	}
}
