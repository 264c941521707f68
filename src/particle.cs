using UnityEngine;

/// <summary>
/// A drip that moves by a velocity, changing by a fixed acceleration every update, with no delta
/// time. It is removed once it leaves the camera's vertical range or the view.
/// </summary>
public class particle : Coordinates {
	bool stationary;
	float xVel;
	float yVel;
	float xAcc;
	float yAcc;

	public void SetUp (float _xVel, float _yVel, float _xAcc, float _yAcc) {
		xVel = _xVel;
		yVel = _yVel;
		xAcc = _xAcc;
		yAcc = _yAcc;
		Color c = GetComponent<SpriteRenderer>().color;
		// Each drop is tinted 70–100% of its base colour so drops differ.
		float shade = Random.Range(.7f, 1f);
		GetComponent<SpriteRenderer>().color = new Color(c[0]*shade,c[1]*shade,c[2]*shade);
	}
	
	void Update () {
		if(!stationary){
			transform.Translate(new Vector3(xVel, yVel, 0));
			xVel += xAcc;
			yVel += yAcc;
		}
		if(transform.position.y > Camera.main.transform.position.y + Camera.main.orthographicSize ||
		   transform.position.y < Camera.main.transform.position.y - Camera.main.orthographicSize){
			Destroy(gameObject);
		}
	}

	void OnBecameInvisible(){
		Destroy(gameObject);
	}
}
