// The scenes as the engine's editor would hold them: each builder creates a level's objects, their
// scripts and the values set on them in the inspector.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		EngineHost.AddLevel(0, "loader", Loader);
		EngineHost.AddLevel(1, "main", MainScene);
	}

	/// <summary>Level 0: the loader that waits for the page, and the dispatcher of the page's messages.</summary>
	static void Loader()
	{
		new GameObject("Loader").AddComponent<loadFirstScene>();
		new GameObject("Dispatcher").AddComponent<DispatchFunctions>();
	}

	/// <summary>Level 1: the main scene.</summary>
	static void MainScene()
	{
	}
}
