/*
 * Binds a checkBox to Constants.showMGbutton: checkSetting reads it, Action sets it true and
 * inAction sets it false.
 */
using UnityEngine;

public class showMG : checkBox {
	public override void checkSetting(){
		setting = GameObject.Find("CONSTANT").GetComponent<Constants>().showMGbutton;
	}
	
	public override void Action(){
		GameObject.Find("CONSTANT").GetComponent<Constants>().showMGbutton = true;
	}
	
	public override void inAction(){
		GameObject.Find("CONSTANT").GetComponent<Constants>().showMGbutton = false;
	}
}
