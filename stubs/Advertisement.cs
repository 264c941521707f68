// Stand-in for the ad service: Initialize readies it, Show prints that an ad was shown.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		internal static bool ready;

		public static void Initialize (string gameId, bool testMode) {
			ready = true;
		}

		public static bool isReady () {
			return ready;
		}

		public static void Show () {
			Console.WriteLine("ad shown");
		}
	}
}
