/*
 * Binds a checkBox to Constants.showBGbutton: checkSetting reads it, Action sets it true and
 * inAction sets it false.
 */
using UnityEngine;

public class showBG : checkBox {
	public override void checkSetting(){
		setting = GameObject.Find("CONSTANT").GetComponent<Constants>().showBGbutton;
	}
	
	public override void Action(){
		GameObject.Find("CONSTANT").GetComponent<Constants>().showBGbutton = true;
	}
	
	public override void inAction(){
		GameObject.Find("CONSTANT").GetComponent<Constants>().showBGbutton = false;
	}
}
