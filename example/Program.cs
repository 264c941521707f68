// The start: boots the game, loads a level as a chapter menu's level button would, then runs
// frames with space held on the frames given, printing the run.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	const string usage = "usage: dotnet run --project example -- <Chapter> <level> [--hold FROM-TO,...] [--frames N]";

	public static int Main (string[] args) {
		int level, frames = 3000;
		int[][] holds = new int[0][];
		try {
			if (!Coordinates.chapters.Contains(args[0]) || !int.TryParse(args[1], out level) || level < 0 || level > 5) throw new FormatException();
			for (int i = 2; i < args.Length; i += 2) {
				if (args[i] == "--frames") frames = int.Parse(args[i + 1]);
				else if (args[i] == "--hold") holds = Holds(args[i + 1]);
				else throw new FormatException();
			}
		} catch (Exception) {
			Console.WriteLine(usage);
			return 2;
		}

		Scenes.Start();
		Constants constants = GameObject.Find("CONSTANT").GetComponent<Constants>();
		constants.LoadLevel(args[0], level);
		Host.Step();
		Player player = null;
		int framesDead = 0;
		for (int frame = 1; frame <= frames; frame++) {
			Press(holds, frame);
			Host.Step();
			if (Application.loadedLevelName == "WinScreen") {
				Console.WriteLine("frame " + frame + ": win, saved score " + Saved(constants, player) + ", WinScreen loads");
				break;
			}
			GameObject playerObject = GameObject.Find("Player");
			Player current = playerObject ? playerObject.GetComponent<Player>() : null;
			if (player != null && current != player) Console.WriteLine("frame " + frame + ": restart");
			player = current;
			if (player == null) continue;
			// The death is saved on the frame after it happens.
			framesDead = player.dead ? framesDead + 1 : 0;
			if (framesDead == 2) Console.WriteLine("frame " + frame + ": death, saved score " + Saved(constants, player));
			if (frame % 30 == 0)
				Console.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "frame {0}: x {1:F2}, y {2:F2}, stretch {3}, score {4}, coins {5}",
					frame, player.transform.position.x, player.transform.position.y, player.stretchScale, player.score,
					typeof(Player).GetField("coinsCollected", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(player)));
			// Only an ad pauses here; the player closes it and unpauses.
			if (constants.pause) {
				Console.WriteLine("frame " + frame + ": unpause");
				constants.pause = false;
			}
		}
		return Host.exceptions.Count == 0 ? 0 : 1;
	}

	/// <summary>Reads a hold schedule: "77-83,153-159" holds space on frames 77 to 83 and 153 to 159.</summary>
	public static int[][] Holds (string schedule) {
		return schedule.Split(',').Select(r => r.Split('-').Select(int.Parse).ToArray()).ToArray();
	}

	/// <summary>Holds space on this frame if the schedule says so.</summary>
	public static void Press (int[][] holds, int frame) {
		Host.keys.Clear();
		if (holds.Any(h => frame >= h[0] && frame <= h[h.Length - 1])) Host.keys.Add("space");
	}

	static string Saved (Constants constants, Player player) {
		return constants.highScores[Array.IndexOf(Coordinates.chapters, player.chapter)][player.level];
	}
}
