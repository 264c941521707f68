/*
 * Picks a random sprite from the first N, where N is the total levels won capped at the array
 * length.
 */
using UnityEngine;

public class chooseRandomSprite: MonoBehaviour
{

	public Sprite[] sprites;
	
	// Use this for initialization
	void Start ()
	{
		int x = GameObject.Find("CONSTANT").GetComponent<Constants>().TotalLevelsWon();
		
		if ( x  > sprites.Length)
			x = sprites.Length;
		
		// With no levels won, Next(0) returns 0, so the first sprite is used.
		GetComponent<SpriteRenderer>().sprite = sprites[new System.Random().Next(x)];
	}
}
