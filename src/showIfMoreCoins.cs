/*
 * Keeps this object for one showing when Constants.moreCoins is set, and clears the flag;
 * otherwise destroys the object.
 */
using UnityEngine;

public class showIfMoreCoins : MonoBehaviour {
	void Awake () {
		Constants constants = GameObject.Find("CONSTANT").GetComponent<Constants>();
		if(constants.moreCoins){
			constants.moreCoins = false;
		} else {
			Destroy(this.gameObject);
		}
	}
}
