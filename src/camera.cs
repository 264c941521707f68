/*
 * Pins the first child to the top-right corner of this orthographic camera's view, inset by its
 * own half-size plus xOffset and yOffset, and keeps the view on the run: while the scene has a
 * Player, the camera's x follows the player's at the offset it starts with.
 */
using UnityEngine;

public class camera : MonoBehaviour
{
	public float xOffset;
	public float yOffset;
	private Transform player;
	private float playerOffset;
	
	// Use this for initialization
	void Start()
	{
		// orthographicSize is half the view height, and multiplying it by aspect gives half the
		// width; z is fixed at -9.
		transform.GetChild(0).position = new Vector3(transform.position.x + GetComponent<Camera>().orthographicSize * GetComponent<Camera>().aspect - transform.GetChild(0).GetComponent<Renderer>().bounds.extents.x - xOffset, transform.position.y + GetComponent<Camera>().orthographicSize - transform.GetChild(0).GetComponent<Renderer>().bounds.extents.y - yOffset, -9);
		GameObject playerObject = GameObject.Find("Player");
		if (playerObject && playerObject.GetComponent<Player>()) {
			player = playerObject.transform;
			playerOffset = transform.position.x - player.position.x;
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (player) {
			transform.position = new Vector3(player.position.x + playerOffset, transform.position.y, transform.position.z);
		}
	}
}
