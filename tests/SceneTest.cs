using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnionAssets.FLE;
using UnityEngine;
using Xunit;

// The game keeps static singletons, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with a fresh save folder and no scene; StartGame loads the start scene as the
/// example does. Log lines are kept to see what the stand-ins were asked.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected List<GameObject> scene = new List<GameObject>();
	private StringWriter log = new StringWriter();
	private TextWriter stdout = Console.Out;
	private string saveFolder = Path.Combine(Path.GetTempPath(), "dcgame-test-" + Guid.NewGuid());

	protected SceneTest()
	{
		Application.persistentDataPath = saveFolder;
		GooglePlayConnection.state = GPConnectionState.STATE_CONNECTED;
		Console.SetOut(log);
	}

	protected void StartGame()
	{
		UnloadScene();
		scene = StartScene.Build();
		StartScene.Send(scene, "Awake");
		StartScene.Send(scene, "Start");
	}

	/// <summary>Leaving a scene destroys its objects; the mob data is static and stays.</summary>
	protected void UnloadScene()
	{
		foreach (GameObject go in scene)
			UnityEngine.Object.Destroy(go);
		MobOriginalData.dict = null;
		MobOriginalData.filterdMobContainer = null;
	}

	protected GameObject Find(string name)
	{
		return scene.Find(go => go.name == name);
	}

	protected void Update(int frames)
	{
		Time.deltaTime = 1f;
		for (int i = 0; i < frames; i++)
			StartScene.Send(scene, "Update");
	}

	/// <summary>Log lines written since the last call.</summary>
	protected List<string> Log()
	{
		List<string> lines = log.ToString().Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
		log.GetStringBuilder().Clear();
		return lines;
	}

	public void Dispose()
	{
		UnloadScene();
		Console.SetOut(stdout);
		if (Directory.Exists(saveFolder))
			Directory.Delete(saveFolder, true);
	}
}
