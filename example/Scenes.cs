using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine scenes, built in code from the scene table of the jobs: each scene's scripts, the
/// objects that they find by name and the fields that Unity's inspector would assign. Art is a
/// blank placeholder named after the field.
/// </summary>
public static class Scenes
{
	static readonly Dictionary<string, Action> table = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase)
	{
		{ "Scene_Entering", Entering },
		{ "Scene_Loading", () => Script<Scene_Loading>() },
		{ "Scene_LoadingRace", () => Script<Scene_LoadingRace>() },
		{ "Scene_Farm", Farm },
		{ "Scene_Menu", () => Script<Scene_Menu>() },
		{ "Scene_MenuOk", MenuOk },
		{ "Scene_Purchase", () => { HorseModel("horse_manHP"); Script<Scene_Purchase>(); } },
		{ "Scene_Stable", Stable },
		{ "Scene_Stable 2", Stable },
		{ "Scene_Breed", Breed },
		{ "Scene_Ranking", () => Script<Scene_Ranking>() },
		{ "Scene_Results", () => Script<Scene_Results>() },
		{ "Scene_Others", () => Script<Scene_Others>() },
		{ "Scene_SelectEvent", () => Script<Scene_SelectEvent>() },
		{ "Scene_SelChar", () => Script<Scene_SelCharBK>() },
		{ "Scene_SelChar 2", SelChar },
		{ "Scene_SelectHorse", () => Riders(Script<Scene_SelectHorse>()) },
		{ "Scene_SelectHorseTorneio", () => Riders(Script<Scene_SelectHorseTorneio>()) },
		{ "Scene_Training", Race },
		{ "Scene_pista01", Race },
		{ "Scene_pista02", Race },
		{ "Scene_pista03", Race },
		{ "Scene_pista04", Race },
		{ "Scene_pista05", Race },
	};

	/// <summary>The builder of a scene, or null for a level that is not in these sources.</summary>
	public static Action Find(string name)
	{
		Action build;
		return table.TryGetValue(name, out build) ? build : null;
	}

	/// <summary>A script on its own object, with the AudioSource that its buttons play.</summary>
	public static T Script<T>(string objectName = null) where T : MonoBehaviour
	{
		GameObject go = new GameObject(objectName ?? typeof(T).Name, typeof(AudioSource));
		return Inspector(go.AddComponent<T>());
	}

	/// <summary>Gives every unset texture, skin, style and font field a blank placeholder named after it.</summary>
	public static T Inspector<T>(T script) where T : Component
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(script) != null) continue;
			if (typeof(Texture).IsAssignableFrom(f.FieldType)) f.SetValue(script, new Texture2D { name = f.Name });
			else if (f.FieldType == typeof(GUISkin)) f.SetValue(script, new GUISkin { name = f.Name });
			else if (f.FieldType == typeof(GUIStyle)) f.SetValue(script, new GUIStyle { name = f.Name });
			else if (f.FieldType == typeof(Font)) f.SetValue(script, new Font { name = f.Name });
		}
		return script;
	}

	public static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>A horse model with its clips, coat, mane and jockey meshes.</summary>
	public static Transform HorseModel(string name)
	{
		GameObject horse = new GameObject(name, typeof(Animation));
		foreach (string clip in new[] { "idle", "walk", "trot", "run" }) horse.GetComponent<Animation>()[clip].speed = 1;
		Child(horse, "Cylinder_001", typeof(SkinnedMeshRenderer)).renderer.materials = new[] { new Material(), new Material() };
		Child(horse, "horseHP_001", typeof(SkinnedMeshRenderer));
		Child(horse, "Jokey", typeof(SkinnedMeshRenderer));
		return horse.transform;
	}

	static void Entering()
	{
		Script<Scene_Entering>();
		new GameObject("GameMusic", typeof(AudioSource), typeof(SoundToScenes));
	}

	static void Farm()
	{
		Transform[] movePath = Points("move", new Vector3(0, 10, -40), new Vector3(30, 10, -20), new Vector3(60, 10, -40));
		Transform[] lookPath = Points("look", new Vector3(0, 0, 0), new Vector3(30, 0, 10), new Vector3(60, 0, 0));
		CameraController camera = Script<CameraController>("Main Camera");
		camera.gameObject.AddComponent<Camera>();
		camera.movePath = movePath;
		camera.lookPath = lookPath;
		camera.lookTarget = new GameObject("lookTarget").transform;
		Script<Scene_Farm>();
		Script<SoundPlay>();
		FBAddCoins coins = Script<FBAddCoins>();
		Button("btFacebook", coins.gameObject, "AddCoins", 88, 2, 10, 8);
	}

	static Transform[] Points(string name, params Vector3[] positions)
	{
		return positions.Select((p, i) => { Transform t = new GameObject(name + i).transform; t.position = p; return t; }).ToArray();
	}

	/// <summary>An on-screen `e` button that sends a method to an object when it is tapped.</summary>
	public static e Button(string name, GameObject receiver, string method, float x, float y, float width, float height)
	{
		GameObject go = new GameObject(name, typeof(GUITexture));
		go.GetComponent<GUITexture>().texture = new Texture2D { name = name };
		e button = Inspector(go.AddComponent<e>());
		button.gameObjectFunction = receiver;
		button.funcitionCalled = method;
		button.xPercent = x; button.yPercent = y; button.widthPercent = width; button.heightPercent = height;
		return button;
	}

	static void MenuOk()
	{
		Scene_MenuOk menu = Script<Scene_MenuOk>();
		string[] methods = { "Store", "Stable", "BuyHorse", "Profile", "Train", "EnterEvent", "MultiPlayer", "ShowLeaderboard", "RateApp", "OthersApp" };
		for (int i = 0; i < methods.Length; i++)
		{
			e button = Button("bt" + methods[i], menu.gameObject, methods[i], 5 + (i % 5) * 19, 30 + (i / 5) * 30, 17, 20);
			if (methods[i] == "RateApp") menu.gtRate = button.guiTexture;
		}
	}

	static void Stable()
	{
		Scene_Stable stable = Script<Scene_Stable>();
		for (int i = 1; i <= 10; i++)
		{
			Transform horse = HorseModel("horse" + i);
			horse.position = new Vector3(28 - 18 * (i - 1), 0, 10);
			typeof(Scene_Stable).GetField("horse" + i).SetValue(stable, horse);
		}
	}

	static void Breed()
	{
		Transform modelo = HorseModel("modelo"), mare = HorseModel("modeloMare");
		Scene_Breed breed = Script<Scene_Breed>();
		breed.modelo = modelo;
		breed.modeloMare = mare;
	}

	static void SelChar()
	{
		foreach (string name in new[] { "jokeyS_man_Hp", "jokeyS_woman_Hp" })
			Child(new GameObject(name), "jokey", typeof(SkinnedMeshRenderer));
		Script<Scene_SelChar>();
	}

	static void Riders(MonoBehaviour screen)
	{
		screen.GetType().GetField("horseMan").SetValue(screen, HorseModel("horseMan"));
		screen.GetType().GetField("horseWoman").SetValue(screen, HorseModel("horseWoman"));
	}

	/// <summary>The track: a long loop run anticlockwise from the start line, up the near side, back
	/// down the far side and through a short bend into the home straight; the finish marker CubeEnd
	/// sits by the start. The first two points lie by the start line: on their first lap the AI
	/// horses aim at those two level with themselves, so they pass them at once.</summary>
	public static readonly Vector3[] Route =
	{
		new Vector3(454, Y, 30), new Vector3(454, Y, 60), new Vector3(454, Y, 1200), new Vector3(100, Y, 1200),
		new Vector3(100, Y, -150), new Vector3(454, Y, -150),
	};
	const float Y = -5.791538f;

	static void Race()
	{
		Script<SmoothFollow>("Main Camera").gameObject.AddComponent<Camera>();
		Script<SoundPause>();
		if (GameData.Instance.fluxoEstado == 2)
		{
			GameObject horse = RaceHorse<horseNet>("Horse", false);
			horse.AddComponent<HorseNetCamera>();
			horse.AddComponent<NetworkView>();
			Resources.Register("Horse", horse);
			Script<NetWorkInstantiate>().Horse = horse.transform;
			return;
		}
		GameObject waypoints = new GameObject("Waypoints", typeof(DrawWaypointGizmos_Script));
		for (int i = 0; i < Route.Length; i++) Child(waypoints, "Waypoint" + i).transform.position = Route[i];
		new GameObject("CubeEnd").transform.position = new Vector3(430, Y, -10);
		Script<ControleHorses>();
		Gate gate = Script<Gate>();
		Child(gate.gameObject, "portaL");
		Child(gate.gameObject, "portaR");
		Script<Aplausos>();
		Resources.Register("Prefabs/AI", RaceHorse<AICavalo>("AI", false));
		Resources.Register("Player", RaceHorse<horse>("Player", true));
		Resources.Register("PlayerW", RaceHorse<horse>("PlayerW", true));
	}

	/// <summary>A race horse prefab: the model, its script, the sound objects and the camera points that the script finds.</summary>
	static GameObject RaceHorse<T>(string name, bool cameras) where T : MonoBehaviour
	{
		GameObject horse = HorseModel(name).gameObject;
		horse.AddComponent<AudioSource>();
		Inspector(horse.AddComponent<T>());
		foreach (string sound in new[] { "ContSoundPIN", "ContSoundPAN", "GalopeGameObject", "TroteGameObject" })
			Child(horse, sound, typeof(AudioSource));
		GameObject view = Child(horse, "ViewTarget");
		view.transform.localPosition = new Vector3(0, 2, 4);
		if (cameras)
		{
			Child(horse, "Main Camera", typeof(Camera), typeof(Follow2OP));
			Child(horse, "CameraBack", typeof(Camera), typeof(FollowTransform)).GetComponent<FollowTransform>().targetTransform = view.transform;
		}
		return horse;
	}
}
