using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays launches of the example from cleared player prefs and reads what the engine stand-in prints.
public abstract class Play {

	static StringWriter Output;

	protected Play()
	{
		PlayerPrefs.DeleteAll();
	}

	protected static string Launch(bool vr, params string[] commands)
	{
		Console.SetOut(Output = new StringWriter());
		Program.Begin(vr);
		return Run(commands);
	}

	// A launch through the title and New game into the game.
	protected static string InGame(bool vr, params string[] commands) => Launch(vr, ["wait 1", "click OnNewGame", "wait 0.1", .. commands]);

	protected static string Run(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
		return Output.ToString();
	}

	protected static Vector3 At(string name) => GameObject.Find(name).transform.position;

	protected static int Count(string shown, string line) => shown.Split(line).Length - 1;
}
