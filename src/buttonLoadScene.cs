/*
 * Maps sceneName to a load: "-prev-" returns to the previous menu, a number loads that level of
 * the current scene's chapter, and any other name loads that menu.
 */
using System;
using UnityEngine;

public class buttonLoadScene : button {
	public string sceneName;
	int sceneNumb;
	public override void Action () {
		if(sceneName == "-prev-") {
			GameObject.Find("CONSTANT").GetComponent<Constants>().LoadPreviousMenu();
		} else if(int.TryParse(sceneName, out sceneNumb)){
			GameObject.Find("CONSTANT").GetComponent<Constants>().LoadLevel(Application.loadedLevelName, sceneNumb);
		} else {
			GameObject.Find("CONSTANT").GetComponent<Constants>().LoadMenu(sceneName);
		}
	}
}
