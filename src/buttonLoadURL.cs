/*
 * Opens url on the platform when the button is released.
 */
using UnityEngine;
public class buttonLoadURL : button {
	public string url;
	public override void Action () {
		Application.OpenURL(url);
	}
}
