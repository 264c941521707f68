/*
 * Shows one digit by choosing sprites[value]; a value of -1 clears the sprite.
 */
using UnityEngine;

public class showDigit : MonoBehaviour {
	public Sprite[] sprites;
	private SpriteRenderer sr;
	public int value = -1;
	private int oldValue = -1;
	
	void Start () {
		sr = this.GetComponent<SpriteRenderer>();
	}

	void Update () {
		// A new sprite is assigned only when value changes, while -1 clears it on every frame;
		// value must be a valid index into sprites.
		if(value != oldValue && value != -1){
			sr.sprite = sprites[value];
		} else if(value == -1) {
			sr.sprite = null;
		}
		oldValue = value;
	}
}
