using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A run of the player as a user makes it: typed commands in, printed lines out, in a data folder of its own.</summary>
public class Run
{
	public readonly List<string> lines = new List<string>();
	public readonly Player player;
	public readonly string data = Path.Combine(Path.GetTempPath(), "atlas-test-" + Guid.NewGuid().ToString("N"));

	/// <summary>Starts the player; downloads go to the proxy that http_proxy names, here a closed port: a test that serves content points it at its server after the start.</summary>
	public Run(params string[] args)
	{
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
		player = new Player(args.Concat(new[] { "--data", data }).ToArray(), lines.Add);
	}

	public Run Do(params string[] commands)
	{
		foreach (string c in commands) player.Execute(c);
		return this;
	}

	public int Count(string line) { return lines.Count(l => l == line); }
	public static T Script<T>(string objectName) where T : Component { return GameObject.Find(objectName)?.GetComponent<T>(); }
}

public static class RunExtensions
{
	/// <summary>From the start to the home screen.</summary>
	public static Run Home(this Run run) { return run.Do("frames 3"); }

	/// <summary>From the start to the main screen with the body chosen on the home screen.</summary>
	public static Run Body(this Run run, string gender = "female") { return run.Home().Do("click " + gender, "wait 4"); }

	public static GUI.Control Drawn(this Run run, string text) { return GUI.drawn.Find(c => c.text == text || c.text == "" && (c.style == text || c.image == text)); }
	public static T Body<T>(this Run run) where T : Component { return Run.Script<T>("Body"); }
}
