using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game as the example does and runs it frame by frame.
/// </summary>
static class Game {
	public static Constants Boot (Action<string> extra = null) {
		Scenes.extra = extra;
		Scenes.Start();
		return GameObject.Find("CONSTANT").GetComponent<Constants>();
	}

	public static Player Player {
		get { return GameObject.Find("Player").GetComponent<Player>(); }
	}

	/// <summary>Loads the level as a chapter menu's level button does.</summary>
	public static Player Play (Constants constants, string chapter, int level) {
		constants.LoadLevel(chapter, level);
		Host.Step();
		return Player;
	}

	/// <summary>Steps until the condition holds or the frames run out; true if it held.</summary>
	public static bool RunUntil (Func<bool> condition, int frames = 600) {
		for (int i = 0; i < frames; i++) {
			if (condition()) return true;
			Host.Step();
		}
		return condition();
	}

	/// <summary>
	/// Runs a level as the example does, space held on the frames given ("77-83,153-159"),
	/// until WinScreen loads or the frames run out; watch sees each frame's number.
	/// </summary>
	public static void Hold (string holds, int frames, Action<int> watch = null) {
		int[][] ranges = Program.Holds(holds);
		for (int frame = 1; frame <= frames && Application.loadedLevelName == "Game"; frame++) {
			Program.Press(ranges, frame);
			Host.Step();
			if (watch != null) watch(frame);
		}
	}

	/// <summary>What the action prints.</summary>
	public static string Printed (Action action) {
		TextWriter before = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			action();
		} finally {
			Console.SetOut(before);
		}
		return output.ToString();
	}

	public static Vector2 ScreenPoint (Component target) {
		return Camera.main.WorldToScreenPoint(target.transform.position);
	}
}
