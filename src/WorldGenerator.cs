/*
 * Builds a side-scrolling world from text chunk data and keeps parallax layers tiled behind it.
 * LoadLevel records the chapter and level, picks that chapter's level file or chunk set, and calls
 * Begin, which parses the data into chunkMaps, fills chunkQueue and spawns the first layer copies.
 * Level 0 selects endless play, where chunks are grouped by an index and drawn at random, each
 * naming the group the next is drawn from; any other level queues its file's chunks in order. Each
 * Update places queued chunks ahead of the camera, advances length, and re-enables the Player once
 * the world extends past it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class WorldGenerator : Coordinates {
	public Object chunk;
	public Object MG;
	GameObject[] prevMGs;
	public Object BG;
	GameObject prevBG;
	public Sprite bgSprite;
	public Sprite[] mgSprites;
	public string chapter;
	public int level;
	public float length;
	public float maxLength;
	private int chunkNo;
	public TextAsset[] grassLevels, grassChunks;
	public TextAsset[] seaLevels, seaChunks;
	public TextAsset[] factoryLevels, factoryChunks;
	public TextAsset[] jungleLevels, jungleChunks;
	public TextAsset[] lavaLevels, lavaChunks;
	public TextAsset[] spaceLevels, spaceChunks;
	/// <summary>
	/// Per-chapter level and chunk sets, held in the same chapter order as the chapters array that
	/// LoadLevel searches.
	/// </summary>
	TextAsset[][] levels;
	TextAsset[][] chunks;
	TextAsset[] chunkTexts;
	TextAsset levelText;
	/// <summary>
	/// Each entry is one chunk split on '|'. Element 0 is a header whose first line is the chunk's
	/// width in length units, and in endless data its second and third lines are the chunk's group
	/// and the group of the chunk that may follow; the remaining elements describe one block each.
	/// </summary>
	string[][] chunkMaps;
	float bgSpeed;
	float[] mgSpeeds;
	bool areMGsVisible;
	bool areBGsVisible;
	Constants constantData;

	private int chunkIndex;
	/// <summary>
	/// Chunks waiting to be placed; chunkNo is the position of the next one, and entries are never
	/// removed.
	/// </summary>
	private List<string[]> chunkQueue = new List<string[]>();
    private System.Random random = new System.Random();
	/// <summary>
	/// arrangedChunks[g] holds every endless chunk whose header group is g.
	/// </summary>
	private string[][][] arrangedChunks;

	void Awake () {
		levels = new TextAsset[][] { grassLevels, seaLevels, factoryLevels, jungleLevels, lavaLevels, spaceLevels};
		chunks = new TextAsset[][] { grassChunks,	seaChunks,	 factoryChunks,	 jungleChunks,	 lavaChunks,	 spaceChunks};
		constantData = GameObject.Find("CONSTANT").GetComponent<Constants>();
		// The Player stays off until Update has built the world past its position.
		GetComponent<Player>().enabled = false;
	}
	
	void Begin () {
		// Sprites load before SetUpChunkMaps or SetUpLevel, because both size mgSpeeds by
		// mgSprites.Length.
		bgSprite = Resources.Load<Sprite>("Graphics/Backgrounds/"+chapter);
		mgSprites = Resources.LoadAll<Sprite>("Graphics/Midgrounds/"+chapter);
		if(level == 0){//infinite
			SetUpChunkMaps();
			// Endless play opens with three copies of the first chunk in the base chunk text,
			// followed by random chunks chained from group 0.
			chunkQueue.Add(chunkMaps[0]);
			chunkQueue.Add(chunkMaps[0]);
			chunkQueue.Add(chunkMaps[0]);
			fillChunkQueue();
		} else {
			SetUpLevel();
		}
		areMGsVisible = GameObject.Find("CONSTANT").GetComponent<Constants>().showMGbutton;
		areBGsVisible = GameObject.Find("CONSTANT").GetComponent<Constants>().showBGbutton;

		prevMGs = new GameObject[mgSprites.Length];
		for(int i = 0; i < mgSprites.Length; i++){
			// Each midground layer starts 40 units left of the camera at z 99-i, one step per
			// layer below the background's z of 100.
			prevMGs[i] = Instantiate(MG, new Vector3(Camera.main.transform.position.x-40, 0, 99-i), Quaternion.identity) as GameObject;
			prevMGs[i].GetComponent<SpriteRenderer>().sprite = mgSprites[i];
			prevMGs[i].GetComponent<MG>().fractionPlayerSpeed = mgSpeeds[i];
		}

		prevBG = Instantiate(BG, new Vector3(Camera.main.transform.position.x-1, 0, 100), Quaternion.identity) as GameObject;
		prevBG.GetComponent<SpriteRenderer>().sprite = bgSprite;
		prevBG.GetComponent<BG>().fractionPlayerSpeed = bgSpeed;
	}

	/// <summary>
	/// In endless play levelText stays null, so the queue is topped up in batches of five whenever
	/// every queued chunk has been placed; in a level it is never refilled.
	/// </summary>
	void Update () {
		//to keep global list filled
		while(levelText == null && chunkQueue.Count - chunkNo < 1)
			fillChunkQueue();
		
		// Places the next chunk once the generated length is within 25 units of the camera; a
		// level builds nothing after its last chunk.
		if(chunkNo < chunkQueue.Count && length*blockSize - Camera.main.transform.position.x/blockSize < 25){
			// If the camera is already 12 or more units past the build point, the chunk is not
			// built and the Player is switched off, though length still advances over it.
			if(Camera.main.transform.position.x - length < 12) {
				GenerateChunk(chunkQueue[chunkNo]);
			} else {
				GetComponent<Player>().enabled = false;
			}
			// The first header line is the chunk's width: a header of 8 moves length from 16 to
			// 24, and the next chunk is built at x 24*blockSize.
			float chunkXoffset = float.Parse(chunkQueue[chunkNo][0].Split('\n')[0]);
			length += chunkXoffset;
			// The Player resumes once the world reaches 10 units past this object's x.
			if(length > (transform.position.x + 10)) GetComponent<Player>().enabled = true;
			chunkNo++;
		}
		areMGsVisible = GameObject.Find("CONSTANT").GetComponent<Constants>().showMGbutton;
		if(areMGsVisible) {
			foreach(GameObject o in GameObject.FindGameObjectsWithTag("MG")) {
				o.GetComponent<Renderer>().enabled = true;
			}
		} else {
			foreach(GameObject o in GameObject.FindGameObjectsWithTag("MG")) {
				o.GetComponent<Renderer>().enabled = false;
			}
		}
		areBGsVisible = GameObject.Find("CONSTANT").GetComponent<Constants>().showBGbutton;
		if(areBGsVisible) {
			foreach(GameObject o in GameObject.FindGameObjectsWithTag("BG")) {
				o.GetComponent<Renderer>().enabled = true;
			}
		} else {
			foreach(GameObject o in GameObject.FindGameObjectsWithTag("BG")) {
				o.GetComponent<Renderer>().enabled = false;
			}
		}

		// When a layer copy's right edge nears the camera, a new copy is centered one half-width
		// past that edge, so a copy of equal width starts where the old one ends; only the newest
		// copy of each layer is tracked.
		for(int i = prevMGs.Length-1; i >= 0; i--){
			if(prevMGs[i].GetComponent<Renderer>().bounds.max.x - Camera.main.transform.position.x + ((Camera.main.orthographicSize * Camera.main.aspect)/2f) < blockSize*32){
				prevMGs[i] = Instantiate(MG, new Vector3(prevMGs[i].GetComponent<Renderer>().bounds.max.x+prevMGs[i].GetComponent<Renderer>().bounds.extents.x, 0, 99-i), Quaternion.identity) as GameObject;
				prevMGs[i].GetComponent<SpriteRenderer>().sprite = mgSprites[i];
				prevMGs[i].GetComponent<MG>().fractionPlayerSpeed = mgSpeeds[i];
			}
		}
		if(prevBG.GetComponent<Renderer>().bounds.max.x - Camera.main.transform.position.x + ((Camera.main.orthographicSize * Camera.main.aspect)/2f) < blockSize*32){
			prevBG = Instantiate(BG, new Vector3(prevBG.GetComponent<Renderer>().bounds.max.x+prevBG.GetComponent<Renderer>().bounds.extents.x, 0, 100), Quaternion.identity) as GameObject;
			prevBG.GetComponent<SpriteRenderer>().sprite = bgSprite;
			prevBG.GetComponent<BG>().fractionPlayerSpeed = bgSpeed;
		}
	}

	void GenerateChunk(string[] thisChunkMap){
		// Chunks are placed at length scaled by blockSize, while chunkScript receives the unscaled
		// length as its x offset.
		GameObject newChunk = Instantiate(chunk, new Vector3(length*blockSize, 0, 0), Quaternion.identity) as GameObject;
		newChunk.GetComponent<chunkScript>().SetUp(chapter);
		StartCoroutine(newChunk.GetComponent<chunkScript>().Generate(thisChunkMap, length));
	}

	void fillChunkQueue() {
		for(int i = 0; i < 5; i++) {
			// Each pick comes from the group set by the previous pick. For example, a header of 8,
			// 0, 2 is a width-8 chunk in group 0, and the next pick is drawn from group 2.
			string[] newChunk = ChooseChunkMapWithIndex(chunkIndex);
			chunkQueue.Add(newChunk);
			chunkIndex = int.Parse(newChunk[0].Split('\n')[2]);
		}
	}
	
	/// <summary>
	/// levelNumb 0 selects endless play with the chapter's chunk set, and levelNumb n selects level
	/// file n-1. A chapter name missing from chapters makes IndexOf return -1, and the array lookup
	/// then throws.
	/// </summary>
	public void LoadLevel (string chapterName, int levelNumb) {
		chapter = chapterName;
		level = levelNumb;
		GetComponent<Player>().chapter = chapter;
		GetComponent<Player>().level = level;
		if(levelNumb == 0){
			chunkTexts = chunks[Array.IndexOf(chapters, chapterName)];
		} else {
			levelText = levels[Array.IndexOf(chapters, chapterName)][levelNumb-1];
		}
		Begin();
	}

	/// <summary>
	/// chunkTexts[0] is always used. chunkTexts[i] for 1 &lt;= i &lt; highScores.Length joins once
	/// the chapter's high score entry i is at least 5, and the text at
	/// chunkTexts[highScores.Length] adds one '&amp;'-separated chunk for each multiple of 5 that
	/// highScores[0] strictly exceeds.
	/// </summary>
	private void SetUpChunkMaps() {
		int chapterIndex = Array.IndexOf(chapters, GetComponent<Player>().chapter);
		string[] highScores = GameObject.Find("CONSTANT").GetComponent<Constants>().highScores[chapterIndex];
		string relevantChunks = chunkTexts[0].text;
		for(int i = 1; i < highScores.Length; i++){
			if(chunkTexts[i] != null && int.Parse(highScores[i]) >= 5){
				relevantChunks += "&"+chunkTexts[i];
			}
		}
		if(chunkTexts[highScores.Length] != null) {
			string[] extraChunks = chunkTexts[highScores.Length].text.Split('&');
			// With highScores[0] of 12, i=1 and i=2 pass (5 and 10 are below 12) and i=3 fails, so
			// two extra chunks are added, or fewer if the text holds fewer.
			for(int i = 1; i*5 < int.Parse(highScores[0]) && i <= extraChunks.Length; i++) {
				relevantChunks += "&"+extraChunks[i-1];
			}
		}
		string[] relevantChunksArray = relevantChunks.Split('&');
		chunkMaps = new string[relevantChunksArray.Length][];
		for(int i = 0; i < relevantChunksArray.Length; i++) {
			chunkMaps[i] = relevantChunksArray[i].Split('|');
		}
		// A maxLength of -1 marks endless play.
		maxLength = -1;
		arrangedChunks = ArrangeChunksByIndex();
		// The last chunk text holds settings by line: spawn position, player speed,
		// comma-separated fall distances, jump distances, background speed and midground speeds.
		string[] stuffInDetailFile = chunkTexts[chunkTexts.Length-1].text.Split('\n');
		float[] fallDistancesInTime = new float[stuffInDetailFile[2].Split(',').Length];
		for(int i = 0; i < fallDistancesInTime.Length; i++) 
			fallDistancesInTime[i] = float.Parse(stuffInDetailFile[2].Split(',')[i]);
		float[] jumpDistancesInTime = new float[stuffInDetailFile[3].Split(',').Length];
		for(int i = 0; i < jumpDistancesInTime.Length; i++) 
			jumpDistancesInTime[i] = float.Parse(stuffInDetailFile[3].Split(',')[i]);
		transform.position = Vector3fromString(stuffInDetailFile[0]);
		GetComponent<Player>().speed = float.Parse(stuffInDetailFile[1]);
		GetComponent<Player>().fallDistances = fallDistancesInTime;
		GetComponent<Player>().jumpDistances = jumpDistancesInTime;
		bgSpeed = float.Parse(stuffInDetailFile[4]);
		mgSpeeds = new float[mgSprites.Length];
		// A missing or unparsable midground speed copies the previous layer's value. For layer 0
		// the fallback index is -1, which throws and is ignored, leaving 0.
		for(int i = 0; i < mgSpeeds.Length; i++) {
			try {
				mgSpeeds[i] = float.Parse(stuffInDetailFile[5].Split(',')[i]);
			} catch(Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
				try {
					mgSpeeds[i] = mgSpeeds[i-1];
				} catch(IndexOutOfRangeException) {
					//ignore
				}
			}
		}
	}

	/// <summary>
	/// A level file is '&amp;'-separated: part 0 holds the settings lines in the same layout as
	/// endless data, and every later part is one chunk, queued in file order.
	/// </summary>
	void SetUpLevel () {
		string[] levelFile = levelText.text.Split('&');
		chunkMaps = new string[levelFile.Length-1][];
		for(int i = 0; i < chunkMaps.Length; i++) {
			chunkMaps[i] = levelFile[i+1].Split('|');
		}
		for(int i = 0; i < chunkMaps.Length; i++) {
			chunkQueue.Add(chunkMaps[i]);
		}
		maxLength = GetLevelLength(chunkMaps);
		string[] stuffInDetailFile = levelFile[0].Split('\n');
		float[] fallDistancesInTimeInLevels = new float[stuffInDetailFile[2].Split(',').Length];
		for(int i = 0; i < fallDistancesInTimeInLevels.Length; i++) 
			fallDistancesInTimeInLevels[i] = float.Parse(stuffInDetailFile[2].Split(',')[i]);
		float[] jumpDistancesInTimeInLevels = new float[stuffInDetailFile[3].Split(',').Length];
		for(int i = 0; i < jumpDistancesInTimeInLevels.Length; i++) 
			jumpDistancesInTimeInLevels[i] = float.Parse(stuffInDetailFile[3].Split(',')[i]);
		print(constantData.spawnPoint);
		// In practice mode, a saved spawn point with positive x replaces the file's spawn
		// position.
		if(constantData.practiceMode && constantData.spawnPoint.x > 0)
			transform.position = constantData.spawnPoint;
		else
			transform.position = Vector3fromString(stuffInDetailFile[0]);
		GetComponent<Player>().speed = float.Parse(stuffInDetailFile[1]);
		GetComponent<Player>().fallDistances = fallDistancesInTimeInLevels;
		GetComponent<Player>().jumpDistances = jumpDistancesInTimeInLevels;
		bgSpeed = float.Parse(stuffInDetailFile[4]);
		mgSpeeds = new float[mgSprites.Length];
		for(int i = 0; i < mgSpeeds.Length; i++) {
			try {
				mgSpeeds[i] = float.Parse(stuffInDetailFile[5].Split(',')[i]);
			} catch(Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
				try {
					mgSpeeds[i] = mgSpeeds[i-1];
				} catch(IndexOutOfRangeException) {
					//ignore
				}
			}
		}
	}

	/// <summary>
	/// Each header is parsed as a whole integer, so level chunk headers must be a bare number.
	/// </summary>
	float GetLevelLength(string[][] chunkMaps) {
		float result = 0;
		foreach(string[] chunk in chunkMaps) {
			result += int.Parse(chunk[0]);
		}
		return result;
	}

	/// <summary>
	/// Arranges the chunks by index.
	/// </summary>
	/// <returns>The chunks arranged by index.</returns>
	private string[][][] ArrangeChunksByIndex() {
		// Groups are keyed by the second header line. They must be numbered 0 to Count-1 with no
		// gap, because the second loop looks each one up by position and throws
		// KeyNotFoundException on a gap.
		Dictionary<int, List<string[]>> chunksDict = new Dictionary<int, List<string[]>>();
		
		foreach (var chunk in chunkMaps) {
			int index = int.Parse(chunk[0].Split('\n')[1]);
			if (!chunksDict.ContainsKey(index)) {
				chunksDict[index] = new List<string[]>();
			}
			chunksDict[index].Add(chunk);
		}

		string[][][] arrangedChunks = new string[chunksDict.Count][][];
		for (int i = 0; i < chunksDict.Count; i++) {
			arrangedChunks[i] = chunksDict[i].ToArray();
		}

		return arrangedChunks;
	}

	/// <summary>
	/// Chooses a single random chunkmap from a list based on the index parameter.
	/// </summary>
	/// <returns>A random chunk.</returns>
	/// <param name="chunkIndex">Index.</param>
	private string[] ChooseChunkMapWithIndex(int chunkIndex) {
		print(arrangedChunks[chunkIndex]);
		// Picks uniformly within the group; a group index with no entry throws.
		return arrangedChunks[chunkIndex][random.Next(arrangedChunks[chunkIndex].Length)];
	}
}
