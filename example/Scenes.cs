// The host's part of the scenes: what Unity would load from the scene files. Every scene has a
// Main Camera; the boot scene adds the objects kept across loads, the Game scene the level's.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Scenes {
	public static readonly string[] buildList = { "Menu", "Game", "Editor", "WinScreen", "Colours", "Grass", "Sea", "Factory", "Jungle", "Lava", "Space" };

	/// <summary>Called after the standard objects are built, with the scene's name.</summary>
	public static Action<string> extra;

	public static void Start () {
		DirectoryInfo folder = new DirectoryInfo(AppContext.BaseDirectory);
		while (!Directory.Exists(Path.Combine(folder.FullName, "Resources"))) folder = folder.Parent;
		Host.resources = Path.Combine(folder.FullName, "Resources");
		Host.Start(buildList, Build);
	}

	public static T Add<T> (string name, Transform parent = null, Sprite sprite = null, string tag = "Untagged") where T : Component, new() {
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.parent = parent;
		if (sprite != null) o.AddComponent<SpriteRenderer>().sprite = sprite;
		return o.AddComponent<T>();
	}

	static void Build (string name) {
		Camera camera = Add<Camera>("Main Camera", tag: "MainCamera");
		camera.transform.position = new Vector3(5, 0, -10);
		if (name == "Menu") Boot();
		if (name == "Game") Game(camera);
		if (extra != null) extra(name);
	}

	static void Boot () {
		Add<Constants>("CONSTANT");
		sound music = Add<sound>("Sound", tag: "Sound");
		music.gameObject.AddComponent<AudioSource>();
		music.menuTrack = Host.MakeClip("menu");
		music.editorTrack = Host.MakeClip("editor");
		foreach (string chapter in Coordinates.chapters)
			typeof(sound).GetField(chapter.ToLower() + "Tracks").SetValue(music, Enumerable.Range(0, 6).Select(i => Host.MakeClip(chapter + " " + i)).ToArray());
		Add<ads>("Ads", tag: "ADS");
	}

	static void Game (Camera camera) {
		camera.gameObject.AddComponent<camera>();
		buttonPause pause = Add<buttonPause>("Pause", camera.transform, Host.MakeSprite("pause"));
		pause.on = pause.off = pause.GetComponent<SpriteRenderer>().sprite;

		GameObject particle = Prefab<particle>("Particle").gameObject;
		chunkScript chunk = Prefab<chunkScript>("Chunk");
		chunk.coinChance = 3;
		blockScript block = Prefab<blockScript>("Block", "Block");
		block.droplet = particle;
		chunk.block = block.gameObject;
		Coin coin = Prefab<Coin>("Coin", "Block");
		coin.gameObject.AddComponent<blockScript>().type = Coordinates.BlockType.coin;
		chunk.coin = coin.gameObject;

		Player player = Add<Player>("Player");
		player.distanceScore = 5;
		player.coinScore = 10;
		player.deathParticle = particle;
		player.initialSprite = Host.MakeSprite("player");
		player.deathFrames = Enumerable.Range(0, 4).Select(i => Host.MakeSprite("death " + i)).ToArray();
		player.gameObject.AddComponent<AudioSource>().clip = Host.MakeClip("death");
		Add<SpriteRenderer>("Body", player.transform).sprite = player.initialSprite;
		Add<face>("Face", player.transform, Host.MakeSprite("face"));
		WorldGenerator world = player.gameObject.AddComponent<WorldGenerator>();
		world.chunk = chunk.gameObject;
		world.MG = Prefab<MG>("MG", "MG").gameObject;
		world.BG = Prefab<BG>("BG", "BG").gameObject;
		foreach (string chapter in Coordinates.chapters) {
			typeof(WorldGenerator).GetField(chapter.ToLower() + "Levels").SetValue(world, Resources.LoadAll<TextAsset>("Levels/" + chapter));
			typeof(WorldGenerator).GetField(chapter.ToLower() + "Chunks").SetValue(world, Resources.LoadAll<TextAsset>("Chunks/" + chapter));
		}
	}

	static T Prefab<T> (string name, string tag = "Untagged") where T : Component, new() {
		GameObject prefab = Host.MakePrefab(name);
		prefab.tag = tag;
		prefab.AddComponent<SpriteRenderer>().sprite = Host.MakeSprite(name);
		return prefab.AddComponent<T>();
	}
}
