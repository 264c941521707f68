/*
 * Keeps this object once when Constants.moreColours is set, and resets the flag; otherwise
 * destroys it.
 */
using UnityEngine;

public class showIfNewColour : MonoBehaviour {
	void Awake () {
		Constants constants = GameObject.Find("CONSTANT").GetComponent<Constants>();
		if(constants.moreColours){
			constants.moreColours = false;
		} else {
			Destroy(this.gameObject);
		}
	}
}
