using UnityEngine;

/// <summary>
/// Marks a carousel button; positionLevelButtons sets active on the centred one only.
/// </summary>
public class LevelButton : MonoBehaviour {
	public bool active;
}
