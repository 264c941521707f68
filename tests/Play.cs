using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class Play {
	[Fact]
	public void FirstLevelIsWonWithNoInputAndSavesItsScore () {
		Constants constants = Game.Boot();
		Player player = Game.Play(constants, "Grass", 1);
		// The no-input run is expected to reach WinScreen within 400 frames and print the
		// completion message.
		string printed = Game.Printed(() => Game.RunUntil(() => Application.loadedLevelName == "WinScreen", 400));
		Assert.Equal("WinScreen", Application.loadedLevelName);
		// The saved score of 103 differs from player.score, which is only expected to be above 80.
		Assert.Equal("103", constants.highScores[0][1]);
		Assert.Contains("Giftiz: mission complete", printed);
		Assert.True(player.score > 80);
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void WinKeepsTheBetterScoreAndFlagsOnlyTheTotalsThatGrew () {
		Constants constants = Game.Boot();
		// Levels 2 to 5 already hold 100, so the win with 103 on level 1 is expected to raise the
		// coin and chapter totals but not the colour total.
		constants.highScores[0] = new[] { "0", "0", "100", "100", "100", "100" };
		Game.Play(constants, "Grass", 1);
		Game.RunUntil(() => Application.loadedLevelName == "WinScreen");
		Assert.Equal("103", constants.highScores[0][1]);
		Assert.True(constants.moreCoins);
		Assert.True(constants.moreChapters);
		Assert.False(constants.moreColours);

		constants.moreCoins = constants.moreChapters = false;
		// A saved 105 beats the 103 this level gives, so it is kept and no total is flagged.
		constants.highScores[0][1] = "105";
		Game.Play(constants, "Grass", 1);
		Game.RunUntil(() => Application.loadedLevelName == "WinScreen");
		Assert.Equal("105", constants.highScores[0][1]);
		Assert.False(constants.moreCoins || constants.moreChapters || constants.moreColours);
	}

	[Fact]
	public void MusicPlaysTheLevelsTrackPausesWithTheGameAndStopsOnDeath () {
		Constants constants = Game.Boot();
		Application.internetReachability = NetworkReachability.NotReachable;
		AudioSource music = GameObject.Find("Sound").GetComponent<AudioSource>();
		Player player = Game.Play(constants, "Sea", 2);
		Host.Step();
		Assert.Equal("Sea 2", music.clip.name);
		Assert.True(music.isPlaying);
		constants.pause = true;
		Host.Step();
		Assert.False(music.isPlaying);
		constants.pause = false;
		Host.Step();
		Assert.True(music.isPlaying);
		// The track is expected to play again one frame after being stopped while the game runs.
		music.Stop();
		Host.Step();
		Assert.True(music.isPlaying);
		Game.RunUntil(() => player.dead);
		Host.Step();
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void DeathBurstsSavesTheRunAndRestartsTheLevelAfterASecond () {
		Constants constants = Game.Boot();
		Application.internetReachability = NetworkReachability.NotReachable;
		constants.sfxVolume = 0.5f;
		constants.playerColour = new Color(1, 0, 0);
		Player player = Game.Play(constants, "Grass", 2);
		Assert.True(Game.RunUntil(() => player.dead));
		// The death frame prints the death sound with the sfx volume of 0.5 and saves player.score
		// for Grass level 2.
		string printed = Game.Printed(() => Host.Step());
		Assert.Contains("sound death at", printed);
		Assert.Contains("volume 0.5", printed);
		Assert.True(player.score > 0);
		Assert.Equal(player.score.ToString(), constants.highScores[0][2]);
		GameObject[] particles = GameObject.FindGameObjectsWithTag("Untagged").Where(o => o.name == "Particle(Clone)").ToArray();
		Assert.InRange(particles.Length, 1, 64);
		// Each burst particle takes the red player colour, so its green is 0.
		Assert.All(particles, particle => Assert.Equal(0, particle.GetComponent<SpriteRenderer>().color.g));
		// After the death frame, 59 more frames keep the same player, and the 60th loads a new one
		// at level 2.
		Host.Step(59);
		Assert.Same(player, Game.Player);
		Host.Step();
		Assert.NotSame(player, Game.Player);
		Assert.Equal(2, Game.Player.level);
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void AdAfterADeathPausesTheGameUntilUnpausedAndNeedsTheNetwork () {
		Constants constants = Game.Boot();
		// A seed whose first roll, the death's, shows an ad.
		UnityEngine.Random.InitState(10);
		Player player = Game.Play(constants, "Grass", 2);
		Game.RunUntil(() => player.dead);
		// With seed 10 and the network on, the death shows an ad and pauses the game; 120 frames
		// later, the level has still not restarted.
		Assert.Contains("ad shown", Game.Printed(() => Host.Step()));
		Assert.True(constants.pause);
		Host.Step(120);
		Assert.Same(player, Game.Player);
		constants.pause = false;
		// Unpausing lets the restart happen within 61 frames.
		Assert.True(Game.RunUntil(() => Game.Player != player, 61));

		// With the same seed but no network, there is no ad and no pause.
		Application.internetReachability = NetworkReachability.NotReachable;
		UnityEngine.Random.InitState(10);
		player = Game.Player;
		Game.RunUntil(() => player.dead);
		Assert.DoesNotContain("ad shown", Game.Printed(() => Host.Step()));
		Assert.False(constants.pause);
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void EndlessRunScoresDistanceAndCoinsAndSavesTheBestOnDeath () {
		Constants constants = Game.Boot();
		Application.internetReachability = NetworkReachability.NotReachable;
		Player player = Game.Play(constants, "Sea", 0);
		Assert.True(Game.RunUntil(() => player.dead, 3000));
		int distance = (int)Mathf.Floor(player.transform.position.x);
		// The score is floor(x) / distanceScore in whole numbers, plus a whole number of
		// coinScore; for example, x 57.9 with a distanceScore of 5 gives 11, and anything above
		// that must be a multiple of coinScore.
		Assert.True(player.score >= distance / player.distanceScore);
		Assert.Equal(0, (player.score - distance / player.distanceScore) % player.coinScore);
		Host.Step();
		// The endless best for Sea is kept at row 1, position 0.
		Assert.Equal(player.score.ToString(), constants.highScores[1][0]);
		Assert.True(Game.RunUntil(() => Game.Player != player, 61));
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void EndlessPoolGrowsWithTheLevelScoresAndTheEndlessBest () {
		Constants constants = Game.Boot();
		// Counts the &-separated chunks in each Jungle chunk file, in the order LoadAll returns
		// them.
		int[] chunks = Resources.LoadAll<TextAsset>("Chunks/Jungle").Select(file => file.text.Split('&').Length).ToArray();
		Func<int> pool = () => {
			Game.Play(constants, "Jungle", 0);
			// Each call starts a fresh Jungle endless run, so the pool reflects highScores as they
			// are now; the private chunkMaps length is read by reflection.
			return ((string[][])typeof(WorldGenerator).GetField("chunkMaps", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game.Player.GetComponent<WorldGenerator>())).Length;
		};
		Assert.Equal(chunks[0], pool());
		constants.highScores[3] = new[] { "0", "5", "4", "5", "0", "0" };
		// Levels 1 and 3, with 5 each, add files 1 and 3; level 2, with 4, adds nothing.
		Assert.Equal(chunks[0] + chunks[1] + chunks[3], pool());
		constants.highScores[3][0] = "11";
		// An endless best of 11 adds only two maps, while 1000 instead adds all of file 6.
		Assert.Equal(chunks[0] + chunks[1] + chunks[3] + 2, pool());
		constants.highScores[3][0] = "1000";
		Assert.Equal(chunks[0] + chunks[1] + chunks[3] + chunks[6], pool());
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void BackdropHasALayerPerMidgroundSpriteAndTilesAheadOfTheCamera () {
		Constants constants = Game.Boot();
		Game.Play(constants, "Grass", 1);
		// Two midground layers at distinct depths, and a single background.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("MG").Select(o => o.transform.position.z).Distinct().Count());
		GameObject first = GameObject.FindGameObjectsWithTag("MG")[0];
		Assert.Single(GameObject.FindGameObjectsWithTag("BG"));
		Host.Step(120);
		// After 120 frames, the first midground tile is expected gone, with tiles reaching past
		// camera x + 20 and none ending before camera x - 9.
		Assert.False((bool)first);
		float cameraX = Camera.main.transform.position.x;
		foreach (string tag in new[] { "MG", "BG" }) {
			Renderer[] tiles = GameObject.FindGameObjectsWithTag(tag).Select(o => o.GetComponent<Renderer>()).ToArray();
			Assert.Contains(tiles, tile => tile.bounds.max.x > cameraX + 20);
			Assert.All(tiles, tile => Assert.True(tile.bounds.max.x > cameraX - 9));
		}
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void EmptyCellPlacesNothing () {
		Constants constants = Game.Boot();
		Game.Play(constants, "Grass", 1);
		Host.Step(10);
		// Places a copy of the generator's chunk at x 100 and generates two cells at y 3 into it;
		// only the second cell is expected to leave a Block, at 100 + 1.
		GameObject chunk = (GameObject)UnityEngine.Object.Instantiate(GameObject.Find("Player").GetComponent<WorldGenerator>().chunk, new Vector3(100, 0, 0), Quaternion.identity);
		chunk.GetComponent<chunkScript>().SetUp("Grass");
		chunk.GetComponent<chunkScript>().StartCoroutine(chunk.GetComponent<chunkScript>().Generate("5|0,3,0\n0\nf\ne\n0|1,3,0\n0\nf\nb\n0".Split('|'), 100));
		Host.Step(5);
		Assert.Equal(new[] { 101f }, GameObject.FindGameObjectsWithTag("Block").Where(o => o.transform.position.y == 3).Select(o => o.transform.position.x));
	}

	[Theory]
	[InlineData(2, "77-83,153-159")]
	[InlineData(3, "69-70,128-129")]
	[InlineData(4, "58-59,118-119,212-213")]
	[InlineData(5, "54-55,132-137,208-213")]
	public void LevelIsLostWithNoInputAndWonWithItsHolds (int level, string holds) {
		Constants constants = Game.Boot();
		Application.internetReachability = NetworkReachability.NotReachable;
		Player player = Game.Play(constants, "Lava", level);
		// Without input, each Lava level is lost within 300 frames; with its holds, it is won
		// within 400 frames and saves 103 at row 4.
		Assert.True(Game.RunUntil(() => player.dead, 300));
		Game.Play(constants, "Lava", level);
		Game.Hold(holds, 400);
		Assert.Equal("WinScreen", Application.loadedLevelName);
		Assert.Equal("103", constants.highScores[4][level]);
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void PadsChangeWhatInputDoesAndStretchAndTeleportFlipGravity () {
		Constants constants = Game.Boot();
		Player player = Game.Play(constants, "Grass", 5);
		Player.Action[] action = new Player.Action[300];
		bool[] fallDown = new bool[300];
		float[] y = new float[300], stretch = new float[300];
		// watch records state for frames 1 to 299, and the arrays have 300 slots, so the frame
		// number indexes them directly.
		Game.Hold("54-55,132-137,208-213", 299, frame => {
			action[frame] = player.action;
			fallDown[frame] = player.fallDown;
			y[frame] = player.transform.position.y;
			stretch[frame] = player.stretchScale;
		});
		Assert.Equal(Player.Action.flip, action[20]);
		Assert.True(fallDown[53]);
		Assert.False(fallDown[70]);
		Assert.Equal(Player.Action.stretch, action[100]);
		Assert.Equal(3, stretch[133]);
		Assert.True(fallDown[136]);
		Assert.Equal(1, stretch[136]);
		// Frame 186 is the teleport: y jumps from 0 to 2, and fallDown goes from true to false.
		Assert.Equal(new[] { 0f, 2f }, new[] { y[185], y[186] });
		Assert.True(fallDown[185] && !fallDown[186]);
		Assert.Equal("WinScreen", Application.loadedLevelName);
	}

	[Fact]
	public void JumpFromTheCeilingIsPushedBackOffABlockBelow () {
		// Floor at -1 and ceiling at 3; a flip pad, then a doJump pad on the ceiling and a ledge at 0.
		string level = "0,0,0\n8\n2\n1,2,4,4,0\n0.2\n0.5,0.7\n&10|3,0,0\n0\nf\nf\n0|8,2,0\n0\nf\nJ\n0";
		// Each x from 0 to 29 adds floor and ceiling cells at x % 10, starting a new chunk every
		// ten; x 12 to 20 also get the ledge.
		for (int x = 0; x < 30; x++)
			level += (x % 10 == 0 && x > 0 ? "&10" : "") + "|" + x % 10 + ",-1,0\n0\nf\nb\n0|" + x % 10 + ",3,0\n0\nf\nb\n0" + (x >= 12 && x <= 20 ? "|" + x % 10 + ",0,0\n0\nf\nb\n0" : "");
		Constants constants = Game.Boot(scene => {
			// Swaps the Grass level files for this one level, so Grass 1 loads it.
			if (scene == "Game") GameObject.Find("Player").GetComponent<WorldGenerator>().grassLevels = new[] { new TextAsset { text = level } };
		});
		Player player = Game.Play(constants, "Grass", 1);
		// By x 14, the player is at y 2, under the ceiling at 3, with the jump action from the
		// pad.
		Assert.True(Game.RunUntil(() => player.transform.position.x >= 14));
		Assert.Equal(Player.Action.jump, player.action);
		Assert.Equal(2, player.transform.position.y);
		// Holding space on the first of 11 frames jumps from the ceiling towards the ledge at 0;
		// afterwards the player is expected back at y 2 and alive.
		Game.Hold("1-1", 11);
		Assert.False(player.dead);
		Assert.Equal(2, player.transform.position.y);
		Assert.Empty(Host.exceptions);
	}
}
