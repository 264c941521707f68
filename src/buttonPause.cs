/*
 * Flips the shared pause flag on the CONSTANT object's Constants each time this button acts.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttonPause : button
{
	public override void Action()
	{
		GameObject.Find ("CONSTANT").GetComponent<Constants> ().pause = !GameObject.Find ("CONSTANT").GetComponent<Constants> ().pause;
	}
}
