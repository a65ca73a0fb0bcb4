using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game and the engine stand-in keep their state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Setup
{
	// A fresh engine, fresh player data saved to a file of its own, and the log captured.
	public static StringWriter Fresh()
	{
		Engine.Reset();
		Global.PlayerDataFilename = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
		Global.PlayerData = new PersistentPlayerData();
		Global.isPaused = false;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		return log;
	}

	public static T Add<T>(Vector3 position) where T : Component, new()
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.transform.position = position;
		return go.AddComponent<T>();
	}
}
