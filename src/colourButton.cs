/*
 * Colour choice button: acting copies its sprite colour onto the Player's Body and into
 * Constants.playerColour. Start compares minCoins with the total coins. When there are too few
 * coins, the first child's showValue shows the required amount, and its children plus the second
 * child become visible; otherwise they are hidden. A locked button also swaps to the locked sprite
 * and disables this component.
 */
using UnityEngine;
using System.Timers;
using System;

public class colourButton: button
{
	public Sprite locked;
	public int minCoins;
	
	public override void Action()
	{
		GameObject.Find("Player").transform.Find("Body").GetComponent<SpriteRenderer>().color = GetComponent<SpriteRenderer>().color;
		GameObject.Find ("CONSTANT").GetComponent<Constants> ().playerColour = GetComponent<SpriteRenderer> ().color;
	}
	
	void Start()
	{
		int coins = GameObject.Find ("CONSTANT").GetComponent<Constants> ().TotalCoins ();
		
		// Example: minCoins 50 with 30 coins shows the price 50; minCoins 0 or less skips this
		// branch.
		if (minCoins > 0 && minCoins > coins) {
			transform.GetChild (0).GetComponent<showValue> ().score = minCoins;
			foreach (Transform child in transform.GetChild (0)) {
				child.GetComponent<SpriteRenderer> ().enabled = true;
			}
			transform.GetChild (1).GetComponent<SpriteRenderer> ().enabled = true;
			
		} else if (transform.childCount >= 2) {

			// Hiding runs only when at least two children exist.
			foreach (Transform child in transform.GetChild (0)) {
				child.GetComponent<SpriteRenderer> ().enabled = false;
			}
			transform.GetChild (1).GetComponent<SpriteRenderer> ().enabled = false;
		}
		
		if (coins < minCoins) {
			GetComponent<SpriteRenderer> ().sprite = locked;
			GetComponent<colourButton> ().enabled = false;
		}
	}
}
