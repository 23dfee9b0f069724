// The start: registers the app's levels, loads level 0 and feeds the commands read from stdin,
// printing what the host shows, until the input ends or the app quits. The argument ios builds the
// levels with the iOS managers.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args) {
		Levels.Register(args.Length > 0 && args[0] == "ios");
		Host.LoadLevel(0);
		Host.Frame(Player.Settle);
		string line;
		while (!Host.Reports.Contains("quit") && (line = Console.ReadLine()) != null) {
			Console.Write(Player.Run(line));
		}
		if (Host.Reports.Contains("quit")) {
			Console.Write(Player.Show());
		}
	}
}
