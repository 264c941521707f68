/*
 * Drifts the object around its start position, reversing its step once it is more than 0.1 units
 * away.
 */
using UnityEngine;

public class slightWobble : MonoBehaviour {
	private Vector3 mainPos;
	private Vector3 motion;
	
	void Start () {
		mainPos = this.transform.position;
	}

	void Update () {
		// A new random step, up to 0.005 on each of x and y, is picked only when the object sits
		// at mainPos, as it does on the first frame.
		if(this.transform.position == mainPos){
			motion = new Vector3(Random.Range(-0.005f, 0.005f), Random.Range(-0.005f, 0.005f), 0);
		}
		this.transform.position += motion;
		// With a step of (0.005, 0.005) the distance grows by about 0.00707 each frame, so it
		// passes 0.1 after 15 frames and the step flips.
		if(Vector3.Distance(mainPos, this.transform.position) > 0.1f){
			motion *= -1;
		}
	}
}
