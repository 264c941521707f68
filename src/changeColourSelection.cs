/*
 * Steps the positionColourButtons carousel on the Colours object forward when increaseLevel is
 * set, and back otherwise.
 */
using UnityEngine;
using System.Timers;
using System;

public class changeColourSelection : button
{
	public bool increaseLevel;
	
	public override void Action()
	{
		positionColourButtons colourScript = GameObject.Find("Colours").GetComponent<positionColourButtons>();
		
		if (increaseLevel)
			colourScript.IncreaseLevel();
		else
			colourScript.DecreaseLevel();
	}
}
