/*
 * Calls IncreaseLevel or DecreaseLevel on the positionLevelButtons of LevelButtons, as chosen by
 * increaseLevel.
 */
using UnityEngine;
using System.Timers;
using System;

public class changeLevelSelection : button
{
	public bool increaseLevel;
	
	public override void Action()
	{
		positionLevelButtons levels = GameObject.Find("LevelButtons").GetComponent<positionLevelButtons>();
		
		if (increaseLevel)
			levels.IncreaseLevel();
		else
			levels.DecreaseLevel();
	}
}
