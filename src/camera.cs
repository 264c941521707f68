/*
 * Pins the first child to the top-right corner of this orthographic camera's view, inset by its
 * own half-size plus xOffset and yOffset.
 */
using UnityEngine;

public class camera : MonoBehaviour
{
	public float xOffset;
	public float yOffset;
	
	// Use this for initialization
	void Start()
	{
		// orthographicSize is half the view height, and multiplying it by aspect gives half the
		// width; z is fixed at -9.
		transform.GetChild(0).transform.position = new Vector3(transform.position.x + GetComponent<Camera>().orthographicSize * GetComponent<Camera>().aspect - transform.GetChild(0).GetComponent<Renderer>().bounds.extents.x - xOffset, transform.position.y + GetComponent<Camera>().orthographicSize - transform.GetChild(0).GetComponent<Renderer>().bounds.extents.y - yOffset, -9);
	}

	// Update is called once per frame
	void Update()
	{
	}
}
