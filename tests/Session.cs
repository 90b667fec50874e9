using System;
using System.IO;
using UnityEngine;
using Xunit;

// The levels share the engine's one frame loop, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the start as a user would: a level at a screen size, then typed commands; returns what it printed.
/// </summary>
static class Session
{
	public static string Play(int level, int width, int height, params string[] commands)
	{
		return Capture(() => Player.Boot(level, width, height)) + Run(commands);
	}

	public static string Play(int level, params string[] commands)
	{
		return Play(level, 800, 480, commands);
	}

	public static string Run(params string[] commands)
	{
		return Capture(() => { foreach (string command in commands) Player.Command(command); });
	}

	static string Capture(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	public static T Find<T>() where T : Component
	{
		return (T)UnityEngine.Object.FindObjectsOfType(typeof(T))[0];
	}

	public static GameObject Named(string name)
	{
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
			if (t.name == name) return t.gameObject;
		return null;
	}
}
