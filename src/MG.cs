using UnityEngine;

/// <summary>
/// A midground tile: moves right at fractionPlayerSpeed of the player's speed, so it drifts back
/// more slowly than the track, and goes once wholly behind the view.
/// </summary>
public class MG : Coordinates {
	public float fractionPlayerSpeed;
	private Transform player;
	private float lastPlayerX;

	void Start () {
		player = GameObject.Find("Player").transform;
		lastPlayerX = player.position.x;
	}

	void Update () {
		transform.Translate(new Vector3((player.position.x - lastPlayerX) * fractionPlayerSpeed, 0, 0));
		lastPlayerX = player.position.x;
		if(GetComponent<Renderer>().bounds.max.x < Camera.main.transform.position.x - Camera.main.orthographicSize * Camera.main.aspect) {
			Destroy(gameObject);
		}
	}
}
