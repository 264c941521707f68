// Stand-in for the Giftiz rewards SDK: a completed mission is only printed.
using System;

public static class GiftizBinding {
	public static void missionComplete () {
		Console.WriteLine("Giftiz: mission complete");
	}
}
