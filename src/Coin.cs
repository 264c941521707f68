using UnityEngine;

/// <summary>
/// A collectable coin; it leaves play once collected, so it counts once.
/// </summary>
public class Coin : MonoBehaviour {
	public void Explode () {
		Destroy(gameObject);
	}
}
