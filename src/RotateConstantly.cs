/*
 * Spins the object about its z axis by a fixed angle every frame.
 */
using UnityEngine;

public class RotateConstantly: MonoBehaviour {

	/// <summary>
	/// Degrees per frame, so the turning speed depends on the frame rate.
	/// </summary>
	public float anticlockwiseAnglePerFrame = 0.5f;
	
	void Update ()
	{
		transform.Rotate(new Vector3(0, 0, anticlockwiseAnglePerFrame));
	}
}
