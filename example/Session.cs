using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays a user's session against the game as the engine would: loads the first scene, runs the
/// frames, and turns each action (press a button, tap an `e` button, type, hold an axis, run frames)
/// into the input of the next frame. After each action it reports the screen.
/// </summary>
public class Session
{
	public readonly TextWriter Output;
	int logShown, urlShown, levelShown;

	/// <summary>A fresh start of the game: the engine and the game's singletons are new, the save folder stays.</summary>
	public Session(string dataFolder, string firstScene = "Scene_Entering", TextWriter output = null)
	{
		Output = output ?? TextWriter.Null;
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		GameData.Instance = null;
		GameDataTorneio.Instance = null;
		GameNetwork.Instance = null;
		SoundToScenes.AudioBegin = false;
		AdService.Reset();
		Application.persistentDataPath = dataFolder;
		Directory.CreateDirectory(dataFolder);
		Engine.Scenes = Scenes.Find;
		Engine.SceneLoaded = name => Lobby("OnNetworkLoadedLevel", null);
		Engine.LoadLevel(firstScene);
	}

	public string Scene { get { return Engine.CurrentScene; } }

	/// <summary>The captions and texts of what the last frame drew, in order.</summary>
	public List<string> Screen
	{
		get { return GUI.Drawn.Where(i => i.kind != "Texture" && i.text.Trim() != "").Select(i => i.text.Trim()).ToList(); }
	}

	public bool Shows(string text) { return Screen.Any(t => t.Contains(text)); }

	/// <summary>Runs frames; stops early when the game asks to quit.</summary>
	public void Frames(int count)
	{
		for (int i = 0; i < count && !Application.QuitRequested; i++) Engine.Frame();
	}

	/// <summary>Runs frames until the scene stops changing, so the screen shows where an action led.</summary>
	void Settle()
	{
		for (int i = 0; i < 10; i++)
		{
			string before = Scene;
			Frames(1);
			if (before == Scene) return;
		}
	}

	public bool Press(string label)
	{
		Settle();
		GUI.Press(label);
		Frames(1);
		bool pressed = !GUI.PressPending;
		GUI.Press(null);
		Settle();
		return pressed;
	}

	/// <summary>Taps the on-screen `e` button that sends this method: pressed one frame, released the next.</summary>
	public bool Tap(string method)
	{
		e button = Engine.SceneObjects.Select(o => o.GetComponent<e>()).FirstOrDefault(b => b != null && b.funcitionCalled == method);
		if (button == null) return false;
		Vector2 point = button.guiTexture.pixelInset.center;
		Input.SetMouse(point, true);
		Frames(1);
		Input.SetMouse(point, false);
		Frames(1);
		Settle();
		return true;
	}

	int waypoint;
	string rideScene;

	/// <summary>Rides the player's horse for some frames as a player with the arrow keys would: the
	/// Horizontal axis turns it toward the next waypoint of the track, Vertical pushes on the
	/// straights and holds back in the bends.</summary>
	public void Ride(int frames)
	{
		if (rideScene != Scene) { rideScene = Scene; waypoint = 0; }
		for (int i = 0; i < frames && !Application.QuitRequested; i++)
		{
			GameObject player = GameObject.Find("HorsePlayerRT");
			if (player != null)
			{
				Vector3 to = Scenes.Route[waypoint % Scenes.Route.Length] - player.transform.position;
				if (new Vector3(to.x, 0, to.z).magnitude < 60) waypoint++;
				float turn = Mathf.Repeat(Mathf.Rad2Deg * (float)Math.Atan2(to.x, to.z) - player.transform.eulerAngles.y + 180, 360) - 180;
				Input.Axes["Horizontal"] = Mathf.Clamp(turn / 10, -1, 1);
				Input.Axes["Vertical"] = Mathf.Abs(turn) < 20 ? 1 : (Mathf.Abs(turn) > 60 ? -1 : 0);
			}
			Engine.Frame();
		}
		Input.Axes["Horizontal"] = Input.Axes["Vertical"] = 0;
	}

	NetworkPlayer remote;

	/// <summary>What the network lobby does in a multiplayer race: tells the spawner that the level
	/// loaded, and that a player left.</summary>
	void Lobby(string message, object value)
	{
		if (GameData.Instance == null || GameData.Instance.fluxoEstado != 2) return;
		foreach (NetWorkInstantiate spawner in Engine.SceneObjects.Select(o => o.GetComponent<NetWorkInstantiate>()).Where(s => s != null).ToList())
			spawner.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>The remote peer joins the multiplayer race, or leaves it.</summary>
	public void Peer(bool join)
	{
		if (join) remote = Network.AddRemotePeer(new Vector3(424, Scenes.Route[0].y, -5));
		else Lobby("OnPlayerDisconnected", remote);
		Frames(1);
	}

	public void Type(string text)
	{
		GUI.Type(text);
		Frames(1);
	}

	/// <summary>Plays one line of a session file; false when the line could not be done.</summary>
	public bool Do(string line)
	{
		line = line.Trim();
		if (line == "" || line.StartsWith("#")) return true;
		int space = line.IndexOf(' ');
		string verb = space < 0 ? line : line.Substring(0, space), arg = space < 0 ? "" : line.Substring(space + 1).Trim();
		bool done = true;
		switch (verb)
		{
			case "press": done = Press(arg); break;
			case "tap": done = Tap(arg); break;
			case "type": Type(arg); break;
			case "frames": Frames(int.Parse(arg)); break;
			case "ride": Ride(int.Parse(arg)); break;
			case "peer": Peer(arg == "join"); break;
			case "axis":
				string[] p = arg.Split(' ');
				Input.Axes[p[0]] = float.Parse(p[1], CultureInfo.InvariantCulture);
				break;
			case "hold": GUI.Hold(arg, true); break;
			case "release": GUI.Hold(arg, false); break;
			case "level": Application.LoadLevel(arg); Settle(); break;
			case "gizmos": Engine.DrawGizmos(); break;
			case "quit": Application.Quit(); break;
			default: done = false; break;
		}
		Output.WriteLine("> " + line + (done ? "" : "   (not done: nothing on screen answers it)"));
		if (verb == "gizmos") Output.WriteLine("  gizmos: " + Gizmos.Drawn.Count + " drawn");
		Report();
		return done;
	}

	/// <summary>Prints the scene, what it drew, and what the game logged, opened and asked for since the last report.</summary>
	public void Report()
	{
		Output.WriteLine("== " + Scene);
		foreach (GUI.Item item in GUI.Drawn.Where(i => i.kind != "Texture" && i.text.Trim() != ""))
			Output.WriteLine(item.kind == "Button" ? "  [" + item.text.Trim() + "]" : item.kind == "Box" ? "  | " + item.text + " |" : "  " + item.text);
		GameObject player = GameObject.Find("HorsePlayerRT");
		if (player != null) Output.WriteLine("  horse at " + player.transform.position + ", heading " + Math.Round(player.transform.eulerAngles.y));
		foreach (string log in Engine.Log.Skip(logShown)) Output.WriteLine("  log: " + log);
		foreach (string url in Application.OpenedURLs.Skip(urlShown)) Output.WriteLine("  url: " + url);
		foreach (string level in Engine.LevelsRequested.Skip(levelShown)) Output.WriteLine("  level: " + level);
		logShown = Engine.Log.Count; urlShown = Application.OpenedURLs.Count; levelShown = Engine.LevelsRequested.Count;
	}

	public void Run(TextReader actions)
	{
		Settle();
		Report();
		string line;
		while (!Application.QuitRequested && (line = actions.ReadLine()) != null) Do(line);
		PlayerPrefs.Save();
	}
}
