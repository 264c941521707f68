/*
 * Keeps one persistent music player that follows the camera and takes its volume from Constants
 * every frame. LoadMenu and LoadLevel switch tracks, and Update pauses, resumes, restarts or stops
 * playback according to the pause flag and the player's state.
 */
using UnityEngine;

public class sound : Coordinates {
	public AudioClip menuTrack;
	public AudioClip editorTrack;
	public AudioClip[] grassTracks;
	public AudioClip[] seaTracks;
	public AudioClip[] factoryTracks;
	public AudioClip[] jungleTracks;
	public AudioClip[] lavaTracks;
	public AudioClip[] spaceTracks;
	private AudioClip[][] levelTracks;
	private Constants constantData;
	private Player playerScript;
	private bool inGame;
	
	void Awake () {
		// A newly loaded duplicate tagged "Sound" destroys itself; Destroy takes effect at the end
		// of the frame, so the rest of Awake still runs on it.
		if(GameObject.FindGameObjectsWithTag("Sound").Length > 1){
			Destroy (this.gameObject);
		} else {
			DontDestroyOnLoad (this.transform.gameObject);
		}
		// Needs a "CONSTANT" object with Constants in the scene.
		constantData = GameObject.Find("CONSTANT").GetComponent<Constants>();
		GetComponent<AudioSource>().volume = constantData.musicVolume;
		GetComponent<AudioSource>().clip = menuTrack;
		GetComponent<AudioSource>().Play();
		
		// The row order must match the order of the inherited chapters array, because LoadLevel
		// uses that index.
		levelTracks = new AudioClip[][]{grassTracks, seaTracks, factoryTracks, jungleTracks, lavaTracks, spaceTracks};
	}
	
	void Update () {
		transform.position = Camera.main.transform.position;
		
		GetComponent<AudioSource>().volume = constantData.musicVolume;
		
		// Outside pause, a stopped or finished clip is restarted, so a level track with loop off
		// replays.
		if(inGame && constantData.pause){
			GetComponent<AudioSource>().Pause();
		} else if(!GetComponent<AudioSource>().isPlaying){
			GetComponent<AudioSource>().Play();
		}
		
		// This check comes after the Play call, so Stop wins within the frame. The scene-2 test
		// needs playerScript to have been set by OnLevelWasLoaded.
		if((inGame && playerScript.dead) || (Application.loadedLevel == 2 && playerScript.pause)){
			GetComponent<AudioSource>().Stop();
		}
	}
	
	public void LoadMenu(){
		// Restarts only when the clip differs, so menu music continues across menu scenes.
		if(GetComponent<AudioSource>().clip != menuTrack){
			GetComponent<AudioSource>().clip = menuTrack;
			GetComponent<AudioSource>().Play();
		}
		playerScript = null;
		inGame = false;
	}
	
	public void LoadLevel(string chapter, int level){
		GetComponent<AudioSource>().loop = false;
		// The chapter selects a row and level is a direct index into that row's clips.
		GetComponent<AudioSource>().clip = levelTracks[System.Array.IndexOf(chapters, chapter)][level];
		GetComponent<AudioSource>().Play();
		playerScript = GameObject.Find("Player").GetComponent<Player>();
		inGame = true;
	}
	
	void OnLevelWasLoaded(int id){
		// Scene index 2 gets the editor clip; Update starts it playing on the next frame because
		// the clip is not yet playing.
		if(id == 2){
			GetComponent<AudioSource>().clip = editorTrack;
			playerScript = GameObject.Find("Player").GetComponent<Player>();
		}
	}
}
