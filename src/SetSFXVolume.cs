/*
 * Binds Constants.sfxVolume to the HorizontalSlider on the first child. Start loads the stored 0–1
 * volume into the slider as a percentage, and each Update writes the slider value back divided by
 * 100.
 */
using UnityEngine;
using System.Timers;
using UnityEngine.UI;

public class SetSFXVolume : MonoBehaviour
{
	private Transform scrollBar;
	
	// Use this for initialization
	void Start ()
	{	
		scrollBar = transform.GetChild(0);
		scrollBar.GetComponent<HorizontalSlider> ().percentageHeight = GameObject.Find ("CONSTANT").GetComponent<Constants> ().sfxVolume * 100;
	}
	
	// Update is called once per frame
	void Update ()
	{
		GameObject.Find ("CONSTANT").GetComponent<Constants> ().sfxVolume = scrollBar.GetComponent<HorizontalSlider> ().percentageHeight / 100;
	}
}
