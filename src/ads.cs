/*
 * Keeps one ads object alive across scenes and starts Unity Ads when it wakes.
 */
using UnityEngine;
using System.Timers;
using UnityEngine.Advertisements;

public class ads : MonoBehaviour
{
	void Awake () 
	{
		if(GameObject.FindGameObjectsWithTag("ADS").Length>1) {
			Destroy(gameObject);
			return;
		}
		
		DontDestroyOnLoad(gameObject);
		
		Advertisement.Initialize ("YOUR_GAME_ID", false);
	}
}
