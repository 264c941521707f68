/*
 * Moves this menu 100 units up or down as Constants.pause turns off or on, so it is in place only
 * while paused.
 */
using UnityEngine;

public class settingsMenu : MonoBehaviour {
	private Constants constants;
	private bool pause;
	private bool wasPause;
	
	void Start () {
		constants = GameObject.Find("CONSTANT").GetComponent<Constants>();
		pause = constants.pause;
		wasPause = constants.pause;
		
		// Starting unpaused puts the menu in its raised position, matching what Update does on
		// unpause.
		if(!pause){
			this.transform.Translate(new Vector3(0, 100, 0));
		}
	}

	void Update () {
		pause = constants.pause;
		// Moves only on changes of the pause flag, compared with wasPause, so the offset is
		// applied once per change.
		if(!pause && wasPause){
			this.transform.Translate(new Vector3(0, 100, 0));
		} else if(pause && !wasPause){
			this.transform.Translate(new Vector3(0, -100, 0));
		}
		wasPause = pause;
	}
}
