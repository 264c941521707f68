using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Play {
	[Fact]
	public void FirstLevelIsWonWithNoInputAndSavesItsScore () {
		Constants constants = Game.Boot();
		Player player = Game.Play(constants, "Grass", 1);
		string printed = Game.Printed(() => Game.RunUntil(() => Application.loadedLevelName == "WinScreen", 400));
		Assert.Equal("WinScreen", Application.loadedLevelName);
		Assert.Equal("103", constants.highScores[0][1]);
		Assert.Contains("Giftiz: mission complete", printed);
		Assert.True(player.score > 80);
		Assert.Empty(Host.exceptions);
	}

	[Fact]
	public void WinKeepsTheBetterScoreAndFlagsOnlyTheTotalsThatGrew () {
		Constants constants = Game.Boot();
		constants.highScores[0] = new[] { "0", "0", "100", "100", "100", "100" };
		Game.Play(constants, "Grass", 1);
		Game.RunUntil(() => Application.loadedLevelName == "WinScreen");
		Assert.Equal("103", constants.highScores[0][1]);
		Assert.True(constants.moreCoins);
		Assert.True(constants.moreChapters);
		Assert.False(constants.moreColours);

		constants.moreCoins = constants.moreChapters = false;
		constants.highScores[0][1] = "105";
		Game.Play(constants, "Grass", 1);
		Game.RunUntil(() => Application.loadedLevelName == "WinScreen");
		Assert.Equal("105", constants.highScores[0][1]);
		Assert.False(constants.moreCoins || constants.moreChapters || constants.moreColours);
	}

	[Fact]
	public void MusicPlaysTheLevelsTrackPausesWithTheGame () {
		Constants constants = Game.Boot();
		AudioSource music = GameObject.Find("Sound").GetComponent<AudioSource>();
		Game.Play(constants, "Sea", 1);
		Host.Step();
		Assert.Equal("Sea 1", music.clip.name);
		Assert.True(music.isPlaying);
		constants.pause = true;
		Host.Step();
		Assert.False(music.isPlaying);
		constants.pause = false;
		Host.Step();
		Assert.True(music.isPlaying);
		music.Stop();
		Host.Step();
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void BackdropHasALayerPerMidgroundSpriteAndTilesAheadOfTheCamera () {
		Constants constants = Game.Boot();
		Game.Play(constants, "Grass", 1);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("MG").Select(o => o.transform.position.z).Distinct().Count());
		GameObject first = GameObject.FindGameObjectsWithTag("MG")[0];
		Assert.Single(GameObject.FindGameObjectsWithTag("BG"));
		Host.Step(120);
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
		GameObject chunk = (GameObject)UnityEngine.Object.Instantiate(GameObject.Find("Player").GetComponent<WorldGenerator>().chunk, new Vector3(100, 0, 0), Quaternion.identity);
		chunk.GetComponent<chunkScript>().SetUp("Grass");
		chunk.GetComponent<chunkScript>().StartCoroutine(chunk.GetComponent<chunkScript>().Generate("5|0,3,0\n0\nf\ne\n0|1,3,0\n0\nf\nb\n0".Split('|'), 100));
		Host.Step(5);
		Assert.Equal(new[] { 101f }, GameObject.FindGameObjectsWithTag("Block").Where(o => o.transform.position.y == 3).Select(o => o.transform.position.x));
	}
}
