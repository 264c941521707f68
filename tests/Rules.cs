/*
 * Tests check the game rules through the Game, Host and Scenes helpers. Each test boots a
 * Constants instance, sometimes with a setup callback that builds scene objects first. It then
 * steps frames with Host.Step and asserts on the resulting state. The Constants instance holds the
 * scores, volume, pause flag and menu history that the tests set and read.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class Rules {
	[Fact]
	public void TotalsCountWonLevelsTheirCoinsLeadingChaptersAndColours () {
		Constants constants = Game.Boot();
		// Chapter 0's scores and chapter 1's second entry are the only inputs to the totals
		// asserted below.
		constants.highScores[0] = new[] { "40", "103", "101", "100", "102", "99" };
		constants.highScores[1][1] = "103";
		Assert.Equal(9, constants.TotalCoins());
		Assert.Equal(5, constants.TotalLevelsWon());
		Assert.Equal(1, constants.TotalChaptersUnlocked());
		Assert.Equal(2, constants.TotalColoursUnlocked());
		// Changing only entry 5 of chapter 0 from 99 to 100 moves chapters unlocked from 1 to 2,
		// so that entry gates the next chapter.
		constants.highScores[0][5] = "100";
		Assert.Equal(2, constants.TotalChaptersUnlocked());
	}

	[Fact]
	public void PreviousMenuGoesBackThroughTheMenusVisited () {
		Constants constants = Game.Boot();
		constants.LoadMenu("Grass");
		Host.Step();
		// Pause is set before Play so the test can check that starting a level clears it.
		constants.pause = true;
		Game.Play(constants, "Grass", 1);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.False(constants.pause);
		constants.LoadPreviousMenu();
		Host.Step();
		Assert.Equal("Grass", Application.loadedLevelName);
		constants.LoadPreviousMenu();
		Host.Step();
		Assert.Equal("Menu", Application.loadedLevelName);
		// The CONSTANT object and a single Sound-tagged object must survive every scene change
		// rather than be duplicated.
		Assert.Same(constants, GameObject.Find("CONSTANT").GetComponent<Constants>());
		Assert.Single(GameObject.FindGameObjectsWithTag("Sound"));
	}

	[Fact]
	public void Vector3fromStringReadsWithOrWithoutBrackets () {
		Assert.Equal(new Vector3(2, -1.5f, 0), Coordinates.Vector3fromString("2,-1.5,0"));
		Assert.Equal(new Vector3(2, -1.5f, 0), Coordinates.Vector3fromString("(2, -1.5, 0)"));
	}

	[Fact]
	public void EveryBlockTypeHasOneLetterAndTheRandomLettersNone () {
		foreach (Coordinates.BlockType type in Enum.GetValues(typeof(Coordinates.BlockType)))
			Assert.Single(Coordinates.charBlockTypes, pair => pair.Value == type);
		// None of these letters may map to a block type.
		Assert.DoesNotContain(Coordinates.charBlockTypes.Keys, letter => "a!^#lLd".Contains(letter));
	}

	[Fact]
	public void HorizontalSliderShowsTheVolumeSetAndFollowsADragWhilePaused () {
		HorizontalSlider slider = null;
		Constants constants = Game.Boot(scene => {
			SetMusicVolume volume = Scenes.Add<SetMusicVolume>("Music Volume");
			slider = Scenes.Add<HorizontalSlider>("Handle", volume.transform, Host.MakeSprite("handle"));
			slider.xMin = -2;
			slider.xMax = 2;
		});
		constants.musicVolume = 0.25f;
		constants.pause = true;
		Host.Step();
		// The handle's world range is 3 to 7, so 25% volume gives 3 + 0.25 × 4 = 4.
		Assert.Equal(4, slider.transform.position.x);
		Host.touch = Game.ScreenPoint(slider);
		Host.Step();
		Host.touch = Camera.main.WorldToScreenPoint(new Vector3(5.5f, 0, 0));
		Host.Step();
		// A drag to x = 5.5 gives (5.5 - 3) / 4 = 62.5%.
		Assert.Equal(62.5f, slider.percentageHeight);
		Host.touch = Camera.main.WorldToScreenPoint(new Vector3(12, 0, 0));
		Host.Step(2);
		// A drag to x = 12 clamps at the right end, 7, and sets volume to 1.
		Assert.Equal(7, slider.transform.position.x);
		Assert.Equal(1, constants.musicVolume);
	}

	[Fact]
	public void BackdropTilesMoveAtTheirFractionAndGoOnceBehindTheView () {
		MG midground = null;
		BG background = null;
		Transform player = null;
		Game.Boot(scene => {
			player = new GameObject("Player").transform;
			midground = Scenes.Add<MG>("MG", sprite: Host.MakeSprite("mg", 2, 2), tag: "MG");
			midground.fractionPlayerSpeed = 0.5f;
			background = Scenes.Add<BG>("BG", sprite: Host.MakeSprite("bg", 2, 2), tag: "BG");
			background.fractionPlayerSpeed = 0.25f;
		});
		Host.Step();
		for (int i = 0; i < 4; i++) {
			player.position += new Vector3(1, 0, 0);
			Host.Step();
		}
		// After the player moves 4 units, the midground moves 4 × 0.5 = 2 and the background moves
		// 4 × 0.25 = 1.
		Assert.Equal(2, midground.transform.position.x);
		Assert.Equal(1, background.transform.position.x);
		Camera.main.transform.position = new Vector3(11.8f, 0, -10);
		Host.Step();
		Assert.True((bool)midground);
		// With the camera at 11.8 only the background tile, which lags further behind, is
		// destroyed; at 12 the midground follows.
		Assert.False((bool)background);
		Camera.main.transform.position = new Vector3(12, 0, -10);
		Host.Step();
		Assert.False((bool)midground);
	}

	[Fact]
	public void CameraKeepsItsOffsetFromTheRunningPlayer () {
		Constants constants = Game.Boot();
		Player player = Game.Play(constants, "Grass", 1);
		Transform camera = Camera.main.transform;
		Host.Step(60);
		float offset = camera.position.x - player.transform.position.x;
		Host.Step(60);
		Assert.True(player.transform.position.x > 10);
		// The offset is read after 60 frames and must then stay unchanged for the next 60.
		Assert.InRange(offset, 4.8f, 5);
		Assert.Equal(offset, camera.position.x - player.transform.position.x);
		Assert.Equal(0, camera.position.y);
	}
}
