using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays on its own save folder, through the example's session as a user would.</summary>
public abstract class Play : IDisposable
{
	protected readonly string Data = Path.Combine(Path.GetTempPath(), "horsegame-" + Guid.NewGuid().ToString("N"));

	protected Session Run(string scene = "Scene_Entering") { return new Session(Data, scene); }

	/// <summary>The title's Start: the save is loaded or created and the farm shows.</summary>
	protected Session NewPlayer()
	{
		Session s = Run();
		Assert.True(s.Press("Start"));
		Assert.Equal("Scene_Farm", s.Scene);
		return s;
	}

	/// <summary>A new player who bought the first horse on sale, Cold Morning.</summary>
	protected Session Owner()
	{
		Session s = NewPlayer();
		Do(s, "press Bt_stable_Style", "press Buy Horse", "press Buy");
		return s;
	}

	protected static void Do(Session s, params string[] actions)
	{
		foreach (string a in actions) Assert.True(s.Do(a), a);
	}

	protected static PlayerData Player { get { return GameData.Instance.userData.playerData; } }

	protected static T Find<T>() where T : Component
	{
		return Engine.SceneObjects.Select(o => o.GetComponent<T>()).First(c => c != null);
	}

	protected static void NoErrors() { Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Error")); }

	public void Dispose()
	{
		NoErrors();
		if (Directory.Exists(Data)) Directory.Delete(Data, true);
	}
}
