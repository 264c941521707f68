using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's state kept across scenes on the CONSTANT object: saved scores, settings, the run's
/// figures and the menu history. Loads menus and levels and hands a loaded level to the Player.
/// </summary>
public class Constants : Coordinates {
	// highScores[chapter][0] is the endless best, [1] to [5] the levels; a won level holds 100
	// plus its coins.
	public string[][] highScores;
	public float musicVolume = 1;
	public float sfxVolume = 1;
	public bool showMGbutton = true;
	public bool showBGbutton = true;
	public Color playerColour = Color.white;
	// Coins needed for each colour of the colour menu.
	public int[] colourPrices = new int[] { 0, 5, 10, 20, 40, 60, 90 };

	public int score;
	public int distance;
	public bool dead;
	public bool pause;
	public bool moreCoins;
	public bool moreChapters;
	public bool moreColours;
	public bool practiceMode;
	public Vector3 spawnPoint;

	private List<string> menus = new List<string>();
	private string chapter;
	private int level;

	void Awake () {
		// Keeps one CONSTANT across scenes, as sound and ads do.
		if(GameObject.Find("CONSTANT") != gameObject) {
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		highScores = new string[chapters.Length][];
		for(int i = 0; i < chapters.Length; i++) {
			highScores[i] = new string[] { "0", "0", "0", "0", "0", "0" };
		}
		menus.Add(Application.loadedLevelName);
	}

	public int TotalCoins () {
		int coins = 0;
		foreach(string[] chapterScores in highScores) {
			for(int i = 1; i < chapterScores.Length; i++) {
				if(int.Parse(chapterScores[i]) >= 100) coins += int.Parse(chapterScores[i]) - 100;
			}
		}
		return coins;
	}

	public int TotalLevelsWon () {
		int won = 0;
		foreach(string[] chapterScores in highScores) {
			for(int i = 1; i < chapterScores.Length; i++) {
				if(int.Parse(chapterScores[i]) >= 100) won++;
			}
		}
		return won;
	}

	/// <summary>
	/// The first chapter, and one more for each leading chapter whose five levels are all won.
	/// </summary>
	public int TotalChaptersUnlocked () {
		int unlocked = 1;
		foreach(string[] chapterScores in highScores) {
			for(int i = 1; i < chapterScores.Length; i++) {
				if(int.Parse(chapterScores[i]) < 100) return unlocked;
			}
			unlocked++;
		}
		return unlocked;
	}

	public int TotalColoursUnlocked () {
		int unlocked = 0;
		foreach(int price in colourPrices) {
			if(TotalCoins() >= price) unlocked++;
		}
		return unlocked;
	}

	public void LoadMenu (string name) {
		menus.Add(name);
		pause = false;
		Application.LoadLevel(name);
	}

	/// <summary>
	/// Back to the newest menu before the current scene.
	/// </summary>
	public void LoadPreviousMenu () {
		if(menus.Count > 1 && menus[menus.Count-1] == Application.loadedLevelName) {
			menus.RemoveAt(menus.Count-1);
		}
		pause = false;
		Application.LoadLevel(menus[menus.Count-1]);
	}

	public void LoadLevel (string chapter, int level) {
		this.chapter = chapter;
		this.level = level;
		pause = false;
		Application.LoadLevel("Game");
	}

	void OnLevelWasLoaded (int id) {
		if(Application.loadedLevelName == "Game") {
			GameObject player = GameObject.Find("Player");
			player.GetComponent<WorldGenerator>().LoadLevel(chapter, level);
			player.transform.Find("Body").GetComponent<SpriteRenderer>().color = playerColour;
			GameObject.Find("Sound").GetComponent<sound>().LoadLevel(chapter, level);
		} else {
			GameObject.Find("Sound").GetComponent<sound>().LoadMenu();
		}
	}
}
