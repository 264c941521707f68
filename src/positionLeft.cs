/*
 * Snaps the object to the left edge of the main camera's orthographic view, with its left side
 * 0.25 units in from the edge, keeping its y and z.
 */
using UnityEngine;
using System.Timers;

public class positionLeft: MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		// Camera x minus orthographicSize times aspect is the left edge; adding half the sprite
		// width moves the sprite's centre so its side rests on that edge.
		transform.position = new Vector3(Camera.main.transform.position.x - Camera.main.orthographicSize * Camera.main.aspect + GetComponent<Renderer>().bounds.size.x / 2 + .25f, transform.position.y, transform.position.z);
	}
}
