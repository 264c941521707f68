using System.Linq;
using UnityEngine;
using Xunit;

public class Menus {
	/// <summary>
	/// Slot index for each of the five buttons Ring makes: buttons 1 to 3 go to centre, right and
	/// far right, and buttons 4 and 5 go to far left and left, so the last two wrap round to sit
	/// before the first.
	/// </summary>
	static readonly int[] ring = { 0, 1, 2, -2, -1 };

	/// <summary>
	/// Slots lie 3 units apart around x 5: Slot(-2) is -1, Slot(0) is 5 and Slot(2) is 11.
	/// </summary>
	static Vector3 Slot (int k) {
		return new Vector3(5 + 3 * k, 0, 0);
	}

	/// <summary>
	/// Adds a T with a sprite named after the object, at local (x, y) under parent, or at the top
	/// level when parent is null. A T with public on or off fields gets its own sprite in both, so
	/// a toggle has sprites to swap without the test making more.
	/// </summary>
	static T Put<T> (string name, Transform parent, float x, float y) where T : Component, new() {
		T target = Scenes.Add<T>(name, parent, Host.MakeSprite(name));
		target.transform.localPosition = new Vector3(x, y, 0);
		foreach (string field in new[] { "on", "off" })
			if (typeof(T).GetField(field) != null) typeof(T).GetField(field).SetValue(target, target.GetComponent<SpriteRenderer>().sprite);
		return target;
	}

	static T[] Ring<T> (Transform parent) where T : Component, new() {
		// Buttons are named 1 to 5 and placed at x = Slot(ring[i]).x, y 0; for example, button 4
		// lands at Slot(-2), x -1.
		return Enumerable.Range(0, 5).Select(i => Put<T>("" + (i + 1), parent, Slot(ring[i]).x, 0)).ToArray();
	}

	/// <summary>
	/// The five slot fields match the x positions Ring uses, so Ring's buttons start in their
	/// slots.
	/// </summary>
	static positionLevelButtons Carousel () {
		positionLevelButtons carousel = Scenes.Add<positionLevelButtons>("LevelButtons");
		carousel.farLeft = Slot(-2);
		carousel.left = Slot(-1);
		carousel.centre = Slot(0);
		carousel.right = Slot(1);
		carousel.farRight = Slot(2);
		return carousel;
	}

	/// <summary>
	/// Adds a T display named after its type, with count showDigit children; each child gets the
	/// ten sprites named 0 to 9 and starts on 0.
	/// </summary>
	static T Digits<T> (Transform parent, int count) where T : Component, new() {
		T display = Scenes.Add<T>(typeof(T).Name, parent);
		Sprite[] numbers = Enumerable.Range(0, 10).Select(i => Host.MakeSprite("" + i)).ToArray();
		for (int i = 0; i < count; i++)
			Scenes.Add<showDigit>("Digit", display.transform, numbers[0]).sprites = numbers;
		return display;
	}

	/// <summary>
	/// The first child is the rightmost digit, since each sprite name is put in front, and a null
	/// sprite reads as a space; children showing 2, 4 and nothing give " 42".
	/// </summary>
	static string Shown (Transform display) {
		string shown = "";
		foreach (Transform digit in display) {
			Sprite sprite = digit.GetComponent<SpriteRenderer>().sprite;
			shown = (sprite == null ? " " : sprite.name) + shown;
		}
		return shown;
	}

	static Color Tint (Transform display) {
		return display.GetChild(0).GetComponent<SpriteRenderer>().color;
	}

	/// <summary>
	/// One touch: down at from for a frame, held at to for two frames, then released, with two more
	/// frames run so the release is handled before the caller checks.
	/// </summary>
	static void Drag (Vector3 from, Vector3 to) {
		Host.touch = Camera.main.WorldToScreenPoint(from);
		Host.Step();
		Host.touch = Camera.main.WorldToScreenPoint(to);
		Host.Step(2);
		Host.touch = null;
		Host.Step(2);
	}

	/// <summary>
	/// A press and release in place on the target; returns what was printed to standard output
	/// meanwhile, such as the URL a link prints.
	/// </summary>
	static string Tap (Component target) {
		return Game.Printed(() => Drag(target.transform.position, target.transform.position));
	}

	/// <summary>
	/// Fails unless at least one object has the tag and all of them share one renderer state, then
	/// returns that state.
	/// </summary>
	static bool Shows (string tag) {
		GameObject[] layer = GameObject.FindGameObjectsWithTag(tag);
		Assert.NotEmpty(layer);
		Assert.All(layer, o => Assert.Equal(layer[0].GetComponent<Renderer>().enabled, o.GetComponent<Renderer>().enabled));
		return layer[0].GetComponent<Renderer>().enabled;
	}

	// J5: pause stops the run and music and shows the settings, whose controls act; -prev- leaves unpaused.
	[Fact]
	public void PauseShowsSettingsWhoseSlidersBoxesAndBackWork () {
		buttonPause pause = null;
		Transform panel = null;
		HorizontalSlider music = null, sfx = null;
		checkBox mg = null, bg = null;
		buttonLoadScene back = null;
		ScrollMenu scroll = null;
		// The Menu part adds a scroll menu with a bar from -4 to 4. The Game part hangs a settings
		// panel under the camera with two slider handles ranging from -4 to 4, the MG and BG
		// boxes, and a back button that returns to the previous scene.
		Constants constants = Game.Boot(scene => {
			if (scene == "Menu") {
				scroll = Scenes.Add<ScrollMenu>("Scroll");
				scroll.yMax = 10;
				VerticalSlider bar = Put<VerticalSlider>("Bar", scroll.transform, 0, 0);
				bar.yMin = -4;
				bar.yMax = 4;
			}
			if (scene != "Game") return;
			pause = GameObject.Find("Pause").GetComponent<buttonPause>();
			panel = Scenes.Add<settingsMenu>("Settings", Camera.main.transform).transform;
			music = Put<HorizontalSlider>("Handle", Scenes.Add<SetMusicVolume>("Music", panel).transform, 0, 2);
			sfx = Put<HorizontalSlider>("Handle", Scenes.Add<SetSFXVolume>("SFX", panel).transform, 0, 0);
			music.xMin = sfx.xMin = -4;
			music.xMax = sfx.xMax = 4;
			mg = Put<showMG>("MG box", panel, -3, -2);
			bg = Put<showBG>("BG box", panel, 3, -2);
			back = Put<buttonLoadScene>("Back", panel, 0, -4);
			back.sceneName = "-prev-";
		});
		Player player = Game.Play(constants, "Grass", 1);
		Host.Step(29);
		AudioSource song = GameObject.Find("Sound").GetComponent<AudioSource>();
		Assert.True(song.isPlaying);
		// While unpaused, the panel is expected at y 100, and at 0 once paused.
		Assert.Equal(100, panel.position.y);
		Tap(pause);
		// x is read after the tap's frames; the next frame must leave it unchanged for the pause
		// to count.
		float x = player.transform.position.x;
		Host.Step();
		Assert.True(constants.pause);
		Assert.Equal(x, player.transform.position.x);
		Assert.False(song.isPlaying);
		Assert.Equal(0, panel.position.y);
		Drag(music.transform.position, music.transform.position - new Vector3(4, 0, 0));
		// The sfx handle is dragged 9 to the left, past its xMin of -4, and the volume is expected
		// to stop at 0 rather than go below.
		Drag(sfx.transform.position, sfx.transform.position - new Vector3(9, 0, 0));
		// The music volume is read back from both the constants and the playing source, so the
		// slider must reach the AudioSource as well.
		Assert.Equal(0.5f, constants.musicVolume, 3);
		Assert.Equal(0.5f, song.volume, 3);
		Assert.Equal(0, constants.sfxVolume);
		Assert.True(Shows("MG") && Shows("BG"));
		// Each box toggles its own layer: the first two taps hide MG and BG, and the third brings
		// back only MG.
		Tap(mg);
		Tap(bg);
		Assert.False(Shows("MG") || Shows("BG"));
		Tap(mg);
		Assert.True(Shows("MG") && !Shows("BG"));
		Tap(pause);
		Assert.False(constants.pause);
		Assert.True(song.isPlaying);
		Assert.Equal(100, panel.position.y);
		Assert.True(player.transform.position.x > x);
		Tap(pause);
		// Back is tapped while paused, and the menu is expected to load with pause cleared.
		Tap(back);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(constants.pause);
		// Dragging the scroll menu's bar child to (5, 0, 0) is expected to leave the scroll menu
		// at y 5.
		Drag(scroll.transform.GetChild(0).position, new Vector3(5, 0, 0));
		Assert.Equal(5, scroll.transform.position.y, 3);
		Assert.Empty(Host.exceptions);
	}

	// J6: level buttons show saved scores, the carousel slides and wraps, only the centred button loads.
	[Fact]
	public void ChapterMenuShowsScoresAndLoadsOnlyTheCentredLevel () {
		Sprite won = Host.MakeSprite("won");
		positionLevelButtons levels = null;
		changeLevelSelection next = null, previous = null;
		buttonLoadScene back = null, colours = null;
		// Builds the Grass chapter menu: a carousel of five level buttons, each loading the scene
		// named after it and holding a three-digit high score and a one-digit star display, plus
		// next, previous, back and Colours buttons.
		Constants constants = Game.Boot(scene => {
			if (scene != "Grass") return;
			levels = Carousel();
			setLevelButtonBG border = levels.gameObject.AddComponent<setLevelButtonBG>();
			border.chapter = "Grass";
			border.winBorderUp = border.winBorderDown = won;
			foreach (buttonLoadScene level in Ring<buttonLoadScene>(levels.transform)) {
				level.sceneName = level.gameObject.name;
				Digits<showHighScore>(level.transform, 3);
				Digits<showStarScore>(level.transform, 1);
			}
			next = Put<changeLevelSelection>("Next", null, 9, -3);
			next.increaseLevel = true;
			previous = Put<changeLevelSelection>("Previous", null, 1, -3);
			back = Put<buttonLoadScene>("Back", null, 1, 3);
			back.sceneName = "-prev-";
			colours = Put<buttonLoadScene>("Colours", null, 9, 3);
			colours.sceneName = "Colours";
		});
		// Grass is row 0, indexed by level: level 1 saved 103, level 2 saved 100 and level 3 saved
		// 42.
		constants.highScores[0] = new[] { "0", "103", "100", "42", "0", "0" };
		constants.LoadMenu("Grass");
		Host.Step(2);
		Transform one = levels.transform.GetChild(0), two = levels.transform.GetChild(1), three = levels.transform.GetChild(2);
		// Level 1's 103 is expected to show as 100 with 3 stars; level 3's 42 shows with a leading
		// space and 0 stars.
		Assert.Equal("100", Shown(one.GetChild(0)));
		Assert.Equal("3", Shown(one.GetChild(1)));
		Assert.Equal(" 42", Shown(three.GetChild(0)));
		Assert.Equal("0", Shown(three.GetChild(1)));
		Assert.Equal(Color.green, Tint(one.GetChild(0)));
		Assert.Equal(Color.green, Tint(one.GetChild(1)));
		// Level 1, saved 103, is expected to have green digits, while level 2, saved 100, has a
		// red star digit.
		Assert.Equal(Color.red, Tint(two.GetChild(1)));
		Assert.Equal(Color.red, Tint(three.GetChild(0)));
		// The won border goes on level 2, saved 100, but not on level 3, saved 42.
		Assert.Same(won, two.GetComponent<SpriteRenderer>().sprite);
		Assert.NotSame(won, three.GetComponent<SpriteRenderer>().sprite);
		// Two taps in a row are expected to move level only from 0 to 1, because the second tap
		// comes while the first slide is still under way.
		Tap(next);
		Tap(next);
		Assert.Equal(1, levels.level);
		Host.Step(9);
		Assert.Equal(Slot(0), two.position);
		// Two previous taps from level 1 wrap past 0 to 4, bringing the fifth button to the
		// centre.
		Tap(previous);
		Host.Step(9);
		Tap(previous);
		Host.Step(9);
		Assert.Equal(4, levels.level);
		Assert.Equal(Slot(0), levels.transform.GetChild(4).position);
		Tap(next);
		Host.Step(9);
		// Neither a tap on the off-centre fifth button nor a drag that starts off any button and
		// ends on button 1 is expected to load a level.
		Tap(levels.transform.GetChild(4));
		Drag(new Vector3(5, -3, 0), one.position);
		Assert.Equal("Grass", Application.loadedLevelName);
		Tap(colours);
		Assert.Equal("Colours", Application.loadedLevelName);
		// After returning to the chapter menu, the first button is centred, and a tap on it starts
		// Grass level 1.
		constants.LoadPreviousMenu();
		Host.Step();
		Tap(levels.transform.GetChild(0));
		Assert.Equal("Grass 1", Game.Player.chapter + " " + Game.Player.level);
		constants.LoadPreviousMenu();
		Host.Step();
		Tap(back);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Empty(Host.exceptions);
	}

	// J7: dear colours show price and lock and ignore taps; a chosen colour tints the preview and the next run.
	[Fact]
	public void ColourMenuLocksDearColoursAndTintsTheNextRun () {
		positionColourButtons carousel = null;
		colourButton[] colours = null;
		changeColourSelection next = null, previous = null;
		SpriteRenderer preview = null;
		// Builds the colour carousel with seven slots and five colour buttons. The buttons cost 0,
		// 2, 4, 6 and 8 coins, with tints running from (0, 1, 0) to (1, 1, 0), and each has a
		// four-digit price and a lock sprite. A Body preview is added under an object named
		// Player.
		Constants constants = Game.Boot(scene => {
			if (scene != "Colours") return;
			carousel = Scenes.Add<positionColourButtons>("Colours");
			carousel.farFarLeft = Slot(-3);
			carousel.farLeft = Slot(-2);
			carousel.left = Slot(-1);
			carousel.centre = Slot(0);
			carousel.right = Slot(1);
			carousel.farRight = Slot(2);
			carousel.farFarRight = Slot(3);
			colours = Ring<colourButton>(carousel.transform);
			for (int i = 0; i < 5; i++) {
				colours[i].minCoins = 2 * i;
				colours[i].locked = Host.MakeSprite("locked");
				colours[i].GetComponent<SpriteRenderer>().color = new Color(i / 4f, 1, 0);
				Digits<showValue>(colours[i].transform, 4);
				Scenes.Add<SpriteRenderer>("Lock", colours[i].transform);
			}
			next = Put<changeColourSelection>("Next", null, 9, -3);
			next.increaseLevel = true;
			previous = Put<changeColourSelection>("Previous", null, 1, -3);
			preview = Scenes.Add<SpriteRenderer>("Body", new GameObject("Player").transform);
		});
		// A single saved 103 is expected to afford the colour costing 2 but not the one costing 4.
		constants.highScores[0][1] = "103";
		constants.LoadMenu("Colours");
		Host.Step(2);
		Assert.Equal("   4", Shown(colours[2].transform.GetChild(0)));
		Assert.True(colours[2].transform.GetChild(1).GetComponent<SpriteRenderer>().enabled);
		Assert.Same(colours[2].locked, colours[2].GetComponent<SpriteRenderer>().sprite);
		// The affordable colour hides both its lock and its price digits.
		Assert.False(colours[1].transform.GetChild(1).GetComponent<SpriteRenderer>().enabled);
		Assert.False(colours[1].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().enabled);
		// The test allows 16 frames for each colour slide.
		Tap(next);
		Host.Step(16);
		Assert.Equal(Slot(0), colours[1].transform.position);
		Tap(previous);
		Host.Step(16);
		Assert.Equal(Slot(0), colours[0].transform.position);
		// The locked colour ignores the tap, and the player colour stays white.
		Tap(colours[2]);
		Assert.Equal(Color.white, constants.playerColour);
		// colours[1] sits one slot right of centre at this point, yet its tap is expected to
		// choose (0.25, 1, 0) for the preview and for the next run.
		Tap(colours[1]);
		Color chosen = colours[1].GetComponent<SpriteRenderer>().color;
		Assert.Equal(chosen, preview.color);
		Assert.Equal(chosen, constants.playerColour);
		Game.Play(constants, "Grass", 1);
		Assert.Equal(chosen, GameObject.Find("Body").GetComponent<SpriteRenderer>().color);
		Assert.Empty(Host.exceptions);
	}

	// J8: a win that raised the totals shows each notice once; the total coins show.
	[Fact]
	public void WinScreenNoticesShowOnceAfterAWinThatRaisedTheTotals () {
		string[] notices = { "More Coins", "New Chapter", "New Colour" };
		Transform total = null;
		// Adds the three notices and a three-digit total coins display each time WinScreen loads.
		Constants constants = Game.Boot(scene => {
			if (scene != "WinScreen") return;
			Scenes.Add<showIfMoreCoins>(notices[0]);
			Scenes.Add<showIfNewChapter>(notices[1]);
			Scenes.Add<showIfNewColour>(notices[2]);
			total = Digits<showTotalCoins>(null, 3).transform;
		});
		// Levels 2 to 5 already hold 101; the first visit's win on level 1 raises the totals, and
		// the second visit wins the same level again.
		constants.highScores[0] = new[] { "0", "0", "101", "101", "101", "101" };
		for (int visit = 0; visit < 2; visit++) {
			Game.Play(constants, "Grass", 1);
			Assert.True(Game.RunUntil(() => Application.loadedLevelName == "WinScreen", 400));
			Host.Step();
			Assert.Equal("  7", Shown(total));
			foreach (string notice in notices)
				Assert.Equal(visit == 0, (bool)GameObject.Find(notice));
		}
		Assert.Empty(Host.exceptions);
	}

	// J9: score and distance digits follow the run, the banner shows once beaten and centres on death, endless hides items.
	[Fact]
	public void HudFollowsTheRunAndBannersANewHighScore () {
		Transform score = null, distance = null;
		SpriteRenderer banner = null, item = null;
		// Adds score and distance digits, the new-high-score banner and an item icon under the
		// camera, and a spike block at x 12 ahead of the player.
		Constants constants = Game.Boot(scene => {
			if (scene != "Game") return;
			score = Digits<showScore>(Camera.main.transform, 4).transform;
			distance = Digits<showDistance>(Camera.main.transform, 3).transform;
			banner = Put<showIfNewHighScore>("Banner", Camera.main.transform, 0, 3).GetComponent<SpriteRenderer>();
			item = Put<appearIfNotArcade>("Stars", Camera.main.transform, -6, 4).GetComponent<SpriteRenderer>();
			blockScript spike = Put<blockScript>("Spike", null, 12, 0);
			spike.gameObject.tag = "Block";
			spike.setup(Coordinates.BlockType.spike, 0, new[] { spike.GetComponent<SpriteRenderer>().sprite }, false, null);
		});
		// A low best of 10 for Grass level 1 lets the run beat it quickly.
		constants.highScores[0][1] = "10";
		Player player = Game.Play(constants, "Grass", 1);
		Host.Step(9);
		Assert.False(banner.enabled);
		Assert.True(Game.RunUntil(() => player.score > 10, 100));
		Assert.True(banner.enabled);
		// The digits show the constants' score and distance right-aligned, padded to 4 and 3
		// places.
		Assert.Equal(constants.score.ToString().PadLeft(4), Shown(score));
		Assert.Equal(constants.distance.ToString().PadLeft(3), Shown(distance));
		Assert.True(item.enabled);
		Assert.True(Game.RunUntil(() => player.dead, 100));
		Host.Step(31);
		// 31 frames after the death, the banner is expected at the camera's x and y and one unit
		// further along z, within 0.01.
		Assert.True(Vector3.Distance(Camera.main.transform.position + new Vector3(0, 0, 1), banner.transform.position) < 0.01f);
		Assert.Empty(Host.exceptions);
		// Level 0 is the endless run, where the item icon is expected to be hidden.
		constants.LoadLevel("Grass", 0);
		Host.Step(2);
		Assert.False(item.enabled);
	}

	// J10: the one music object plays the menu track in menus, the level's in a level, at the music volume.
	[Fact]
	public void MusicPlaysTheMenuTrackOutsideLevelsAtTheMusicVolume () {
		// With no callback, the scenes load with only what the game itself builds.
		Constants constants = Game.Boot(null);
		AudioSource music = GameObject.Find("Sound").GetComponent<AudioSource>();
		Host.Step();
		Assert.Equal("menu", music.clip.name);
		Assert.True(music.isPlaying);
		Game.Play(constants, "Grass", 1);
		Assert.Equal("Grass 1", music.clip.name);
		constants.LoadPreviousMenu();
		Host.Step();
		// The same AudioSource survives the return to the menu and switches back to the menu clip.
		Assert.Same(music, GameObject.Find("Sound").GetComponent<AudioSource>());
		Assert.Equal("menu", music.clip.name);
		Assert.True(music.isPlaying);
		// A volume change is picked up on the next frame.
		constants.musicVolume = 0.25f;
		Host.Step();
		Assert.Equal(0.25f, music.volume);
	}

	// J12: a link opens its URL on release, and only while centred in a carousel.
	[Fact]
	public void LinkOpensItsUrlOnReleaseOnlyWhenCentred () {
		buttonLoadURL[] links = null;
		changeLevelSelection next = null;
		// With no scene check, every loaded scene gets the five links in a carousel; link names 1
		// to 5 give the URLs site1 to site5.
		Game.Boot(scene => {
			links = Ring<buttonLoadURL>(Carousel().transform);
			foreach (buttonLoadURL link in links)
				link.url = "site" + link.gameObject.name;
			next = Put<changeLevelSelection>("Next", null, 9, -3);
			next.increaseLevel = true;
		});
		// links[0] starts centred; a tap on links[1], one slot right, prints nothing.
		Assert.Equal("", Tap(links[1]));
		Assert.Equal("open URL site1", Tap(links[0]).Trim());
		// After next and its 9-frame slide, the centre moves to links[1].
		Tap(next);
		Host.Step(9);
		Assert.Equal("", Tap(links[0]));
		Assert.Equal("open URL site2", Tap(links[1]).Trim());
	}

	// J14: spin, wobble, random unlocked sprite, left snap, top-right pin, particle flight, pad frames, off-view blocks and chunks.
	[Fact]
	public void EffectsMoveAnimateAndLeaveTheView () {
		Sprite[] frames = Enumerable.Range(0, 8).Select(i => Host.MakeSprite("frame " + i)).ToArray();
		RotateConstantly spinner = null;
		slightWobble wobble = null;
		chooseRandomSprite picture = null;
		positionLeft edge = null;
		particle drop = null, side = null;
		blockScript pad = null;
		chunkScript chunk = null;
		Transform corner = null;
		// Adds to every scene a camera script, a 2 by 2 sprite pinned under the camera, and one
		// object per effect at x 5. These include two particles, a jump pad animated with the
		// eight frames, and a chunk.
		Constants constants = Game.Boot(scene => {
			Camera.main.gameObject.AddComponent<camera>();
			corner = Scenes.Add<SpriteRenderer>("Corner", Camera.main.transform).transform;
			corner.GetComponent<SpriteRenderer>().sprite = Host.MakeSprite("corner", 2, 2);
			spinner = Put<RotateConstantly>("Spinner", null, 5, 0);
			wobble = Put<slightWobble>("Wobble", null, 5, 1);
			picture = Put<chooseRandomSprite>("Picture", null, 5, 2);
			picture.sprites = frames;
			edge = Put<positionLeft>("Edge", null, 5, 3);
			drop = Put<particle>("Drop", null, 5, -1);
			drop.SetUp(0.1f, 0.2f, 0, 0);
			side = Put<particle>("Side", null, 5, -3);
			side.SetUp(1, 0, 0, 0);
			pad = Put<blockScript>("Pad", null, 5, -2);
			pad.setup(Coordinates.BlockType.jump, 0, frames, false, null);
			chunk = Put<chunkScript>("Chunk", null, 5, -4);
		});
		// Two saved scores of 100 are expected to unlock only the first two frames for the random
		// picture.
		constants.highScores[0][1] = constants.highScores[0][2] = "100";
		Host.Step(8);
		Assert.Same(frames[1], pad.GetComponent<SpriteRenderer>().sprite);
		// After 8 frames, the pad is expected on its second frame, and the drop particle is
		// expected above and to the right of where it started.
		Assert.True(drop.transform.position.x > 5 && drop.transform.position.y > -1);
		Host.Step(49);
		Assert.Same(frames[0], pad.GetComponent<SpriteRenderer>().sprite);
		Assert.False((bool)drop || (bool)side);
		// 57 frames in all, at 0.5 a frame, give 28.5 degrees.
		Assert.Equal(28.5f, spinner.transform.rotation.z);
		float drift = Vector3.Distance(new Vector3(5, 1, 0), wobble.transform.position);
		// The wobble is expected to stay within 0.11 of where it was placed, but not exactly on
		// it.
		Assert.True(drift > 0 && drift < 0.11f);
		Assert.Contains(picture.GetComponent<SpriteRenderer>().sprite, frames.Take(2));
		// Expected at 5 - 5 × aspect + 0.75; for example, an aspect of 1.5 gives -1.75.
		Assert.Equal(5 - 5 * Camera.main.aspect + 0.75f, edge.transform.position.x, 4);
		Assert.Equal(new Vector3(4 + 5 * Camera.main.aspect, 4, -9), corner.position);
		// Moving the camera 30 to the right leaves the pad and the chunk behind, and one frame
		// later both are expected destroyed.
		Camera.main.transform.position += new Vector3(30, 0, 0);
		Host.Step();
		Assert.False((bool)pad);
		Assert.False((bool)chunk);
		Assert.Empty(Host.exceptions);
	}
}
