/*
 * Shows the sprite only when the Player's WorldGenerator level is not 0, rechecked every frame
 * while hasShown is false.
 */
using UnityEngine;

public class appearIfNotArcade: MonoBehaviour {
	
	private bool hasShown;
	
	void Update () {
		
		if (!hasShown) {
			GetComponent<SpriteRenderer>().enabled = GameObject.Find("Player").GetComponent<WorldGenerator>().level != 0;
		}
	}
}
