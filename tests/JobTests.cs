/*
 * Plays the game's user flows end to end. Each test builds a session from the title or from a
 * given scene, runs action strings through Do, and checks the resulting scene, the text shown,
 * PlayerPrefs and the stubbed services. Owner and NewPlayer set up a player with or without a
 * first horse, and a fresh save folder per test keeps the tests apart.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs, run from the example as a user runs them: build the scene, press its buttons.</summary>
public class JobTests : Play
{
	[Fact]
	public void TitleLoadsTheSaveThatTheNextRunSees()
	{
		// Owner runs the title's Start and buys a horse. The second session must then see that
		// purchase from the save file.
		Owner();
		Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Data, "RHCData.xml")));
		Assert.Contains("horses2", AdService.Cached);
		Assert.True(GameData.Instance.isRetina);

		Session second = NewPlayer();
		Assert.Equal(1, Player.idCavalo1);
		Assert.Equal(9999999 - 500, Player.cash);
		Assert.Equal(new[] { "Scene_Loading", "Scene_Farm" }, Engine.LevelsRequested);
	}

	[Fact]
	public void FarmTabsSlideTheCameraAndTheirButtonsLeadOn()
	{
		Session s = NewPlayer();
		Do(s, "press Bt_stable_Style", "frames 61");
		// After 61 frames the camera sits at 0.3 of its path, on the point that PointOnPath gives
		// for 0.3.
		CameraController camera = Find<CameraController>();
		Assert.Equal(0.3f, camera.percentage, 3);
		Assert.Equal(iTween.PointOnPath(camera.movePath, 0.3f).ToString(), camera.transform.position.ToString());

		// Each row holds the farm tab to open, the button on it, and the scene that button must
		// lead to.
		string[,] buttons = {
			{ "Bt_home_Style", "Profile", "Scene_SelChar 2" }, { "Bt_home_Style", "SinglePlayer", "Scene_SelectEvent" },
			{ "Bt_home_Style", "Tournament", "Scene_SelectHorseTorneio" }, { "Bt_stable_Style", "My Horses", "Scene_Stable 2" },
			{ "Bt_stable_Style", "Buy Horse", "Scene_Purchase" }, { "Bt_stable_Style", "Breeding", "Scene_Breed" },
			{ "Bt_training_Style", "Training Horses", "Scene_SelectHorse" },
		};
		for (int i = 0; i < buttons.GetLength(0); i++)
		{
			Do(s, "level Scene_Farm", "press " + buttons[i, 0], "press " + buttons[i, 1]);
			Assert.Equal(buttons[i, 2], s.Scene);
		}
		// Scene_Store is not in the build, so the training pack leaves the farm showing and logs
		// that.
		Do(s, "level Scene_Farm", "press Bt_training_Style", "press Training Pack");
		Assert.Equal("Scene_Farm", s.Scene);
		Assert.Contains(Engine.Log, l => l.Contains("'Scene_Store'") && l.Contains("not been added to the build"));
		Engine.Log.Clear();
	}

	[Fact]
	public void FarmLeaderboardMusicAdsAndQuit()
	{
		NewPlayer();
		// Achievement 2 is queued before the second session. After that session's Leaderboard and
		// Achievements presses, it must be in Social.Achievements.
		new MyGCManager().SetAchievementToSend(2);
		Session s = NewPlayer();
		Do(s, "press Leaderboard", "press Achievements", "press Show Leaderboard");
		Assert.Contains("grp.achievement2", Social.Achievements);
		Assert.Contains(Engine.Log, l => l.StartsWith("Achievements: ") && l.Contains("grp.achievement2"));
		Assert.Contains(Engine.Log, l => l.StartsWith("Leaderboard: "));
		Do(s, "press Back", "press Profile");
		Assert.Equal("Scene_SelChar 2", s.Scene);

		s = NewPlayer();
		AudioSource music = GameObject.Find("GameMusic").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		// Pressing Music On stops the music and saves musicoff as 1. The button then reads Music
		// Off, and pressing it resumes the music.
		Do(s, "press Music On");
		Assert.False(music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("musicoff"));
		Do(s, "press Music Off");
		Assert.True(music.isPlaying);

		Do(s, "press More Apps", "press 3rd party apps");
		Assert.Equal(new[] { "MoreApps", "horses2" }, AdService.Shown);
		Do(s, "press Quit");
		Assert.True(Application.QuitRequested);
	}

	[Fact]
	public void OlderMenusLeadToTheirScenes()
	{
		Session s = NewPlayer();
		// Each row holds a button of the older Scene_Menu and the scene it leads to; two of the
		// buttons lead to Scene_SelectHorse.
		string[,] menu = {
			{ "Stable", "Scene_Stable" }, { "Buy Horse", "Scene_Purchase" }, { "Horse Ranking", "Scene_Ranking" },
			{ "Profile", "Scene_SelChar" }, { "Training", "Scene_SelectHorse" }, { "Racing Event", "Scene_SelectEvent" }, { "Multiplayer", "Scene_SelectHorse" },
		};
		for (int i = 0; i < menu.GetLength(0); i++)
		{
			Do(s, "level Scene_Menu", "press " + menu[i, 0]);
			Assert.Equal(menu[i, 1], s.Scene);
		}
		Assert.Equal(2, GameData.Instance.fluxoEstado);

		string[,] taps = {
			{ "Stable", "Scene_Stable" }, { "BuyHorse", "Scene_Purchase" }, { "Profile", "Scene_SelChar" },
			{ "Train", "Scene_SelectHorse" }, { "EnterEvent", "Scene_SelectEvent" }, { "MultiPlayer", "Scene_SelectHorse" },
		};
		for (int i = 0; i < taps.GetLength(0); i++)
		{
			Do(s, "level Scene_MenuOk", "tap " + taps[i, 0]);
			Assert.Equal(taps[i, 1], s.Scene);
		}
		// A new player's RateApp opens nothing. With 15 races on Scene_MenuOk and 20 on
		// Scene_Menu, each rate button opens the full URL once.
		Do(s, "level Scene_MenuOk", "tap ShowLeaderboard", "tap RateApp");
		Assert.Contains(Engine.Log, l => l.StartsWith("Leaderboard: "));
		Assert.Empty(Application.OpenedURLs);
		Do(s, "tap OthersApp");
		Assert.Equal("Scene_Others", s.Scene);
		Player.corridas = 15;
		Do(s, "level Scene_MenuOk", "tap RateApp");
		Player.corridas = 20;
		Do(s, "level Scene_Menu", "press Rate this App");
		Assert.Equal(new[] { GameUtil.GetFullUrl(), GameUtil.GetFullUrl() }, Application.OpenedURLs);
	}

	[Fact]
	public void BuyingSkipsOwnedHorsesAndKeepsTheLiteLimit()
	{
		Session s = Owner();
		Assert.Equal(1, Player.idCavalo1);
		Assert.Equal(9999999 - 500, Player.cash);
		Assert.Equal(1, PlayerPrefs.GetInt("idCavalo1"));

		Do(s, "level Scene_Purchase");
		Assert.True(s.Shows("Lexter"));
		// With the first horse for sale already owned, the shop shows Lexter. One page to the
		// right shows a group 2 horse, which is bought as id 31.
		Do(s, "press btnsetaR#2");
		Assert.True(s.Shows("Group 2"));
		Do(s, "press Buy");
		Assert.Equal(31, Player.idCavalo2);

		// A third horse is refused in the lite version with its message, double space included,
		// and the scene stays. With cash at 10, the money message shows instead.
		Do(s, "level Scene_Purchase", "press Buy");
		Assert.Equal("Scene_Purchase", s.Scene);
		Assert.True(s.Shows("You need  full version to buy more horses."));
		Player.cash = 10;
		Do(s, "press Buy");
		Assert.True(s.Shows("You need more money."));
	}

	[Fact]
	public void MyHorsesPagesAndSellsKeepingOne()
	{
		Session s = Owner();
		Do(s, "level Scene_Stable 2", "press Sell Horse");
		Assert.True(s.Shows("you must keep at least one horse"));

		Do(s, "level Scene_Purchase", "press Buy", "level Scene_Stable 2", "press btnsetaR", "frames 90");
		Assert.True(s.Shows("Lexter"));
		Assert.True(s.Shows("This horse can get 6 attribute pts. in training"));
		float cash = Player.cash;
		Do(s, "press Sell Horse");
		Assert.True(s.Shows("You confirm the sale?"));
		Do(s, "press Confirm");
		Assert.Equal("Scene_Farm", s.Scene);
		Assert.Equal(1, Player.GetNumHorses());
		// The sale's 343 is saved to PlayerPrefs at once, and the player returns to the farm with
		// one horse.
		Assert.Equal(cash + 343, PlayerPrefs.GetFloat("cash"));
		Do(s, "level Scene_Stable 2", "press Breeding");
		Assert.Equal("Scene_Breed", s.Scene);
	}

	[Fact]
	public void BreedingNeedsTheFullVersion()
	{
		Session s = Owner();
		Do(s, "level Scene_Breed");
		// Without FULLPACK, s.Do returns false for Select, so the flow stops at the message.
		Assert.True(s.Shows("Breeding require Full Version"));
		Assert.False(s.Do("press Select"));
	}

	[Fact]
	public void BreedingAFoal()
	{
		Session s = Owner();
		PlayerPrefs.SetInt(GameUtil.FULLPACK, 1);
		Do(s, "level Scene_Breed");
		Assert.True(s.Shows("White Star"));
		Do(s, "press Select");
		Assert.True(s.Shows("Cold Morning"));
		Do(s, "press Select", "press Next");
		Assert.True(s.Shows("Invalid name.Tap the name field to edit"));
		float cash = Player.cash;
		// The name is cut to 14 characters, so Star Foal of the North becomes Star Foal of t.
		Do(s, "type Star Foal of the North", "press Next", "press Confirm");
		Assert.Equal("Scene_Stable 2", s.Scene);
		HorseData foal = GameData.Instance.GetHorseById(Player.idCavalo2);
		Assert.Equal("Star Foal of t", foal.nome);
		Assert.Equal(3, foal.maeId);
		Assert.Equal(1, foal.paiId);
		// Breeding takes 704 from cash, asserted as two charges of 500 and 204.
		Assert.Equal(cash - 500 - 204, Player.cash);
		Assert.Equal(1, PlayerPrefs.GetInt("breedslen"));
		Assert.Equal(foal.id, PlayerPrefs.GetInt("breedid0"));
	}

	[Fact]
	public void RankingListsEveryHorseByPoints()
	{
		Session s = Owner();
		GameData.Instance.GetHorseById(40).pontos = 500;
		Do(s, "level Scene_Ranking");
		// Ranking rows are labels that start with a digit, contain a space and are not all digits,
		// such as "1 Name". Ninety such rows are expected.
		GUI.Item[] rows = GUI.Drawn.Where(i => i.kind == "Label" && char.IsDigit(i.text[0]) && i.text.Contains(" ") && !i.text.All(char.IsDigit)).ToArray();
		Assert.Equal(90, rows.Length);
		Assert.Equal("1 " + GameData.Instance.GetHorseById(40).nome, rows[0].text);
		// Horse 40, given 500 points, ranks first, and the player's Cold Morning is the only row
		// in green.
		Assert.Equal(Color.green, rows.Single(r => r.text.EndsWith(" Cold Morning")).color);
		Do(s, "press OK");
		Assert.Equal("Scene_Farm", s.Scene);
	}

	[Fact]
	public void ProfileScreensSaveTheirChoices()
	{
		Session s = NewPlayer();
		// Female saves genero 1 and one step right saves uniform 2. The object jokeyS_man_Hp must
		// then be gone from the farm.
		Do(s, "press Profile", "press Female", "press btnsetaR", "press ok");
		Assert.Equal("Scene_Farm", s.Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("genero"));
		Assert.Equal(2, PlayerPrefs.GetInt("uniforme"));
		Assert.False(GameObject.Find("jokeyS_man_Hp"));

		Do(s, "level Scene_SelChar", "press btnsetaR", "press Tilt", "press On", "press More Apps");
		// More Apps leaves a screen holding only Ok. The choices made before it are saved when ok
		// is pressed: uniform 3, and 0 for both usaaccelerometer and usashader.
		Assert.Equal(new[] { "Ok" }, s.Screen);
		Do(s, "press Ok");
		Assert.True(s.Shows("Buttons"));
		Assert.True(s.Shows("Off"));
		Do(s, "press ok");
		Assert.Equal("Scene_Farm", s.Scene);
		Assert.Equal(3, PlayerPrefs.GetInt("uniforme"));
		Assert.Equal(0, PlayerPrefs.GetInt("usaaccelerometer"));
		Assert.Equal(0, PlayerPrefs.GetInt("usashader"));
	}

	[Fact]
	public void EventSelectionRefusesWithoutHorseCashOrFullVersion()
	{
		Session s = NewPlayer();
		Do(s, "press SinglePlayer", "press Enter");
		Assert.True(s.Shows("You need to buy a horse"));

		s = Owner();
		Do(s, "press SinglePlayer", "press btnsetaR");
		Assert.True(s.Shows("02 Spring Racing"));
		// The second event costs 24, so 10 cash is refused. The third event needs the full
		// version, and going back to the second opens horse selection with it as eventoSel.
		Assert.True(s.Shows("Register: $24"));
		Assert.True(s.Shows("Laps: 2"));
		Assert.True(s.Shows("7 "));
		float cash = Player.cash;
		Player.cash = 10;
		Do(s, "press Enter");
		Assert.True(s.Shows("You need more money."));
		Player.cash = cash;
		Do(s, "press btnsetaR", "press Enter");
		Assert.True(s.Shows("Event require Full version."));
		Do(s, "press btnsetaL", "press Enter");
		Assert.Equal("Scene_SelectHorse", s.Scene);
		Assert.Equal("LEADERBOARD_ID_02", GameData.Instance.eventoSel.id);
	}

	[Fact]
	public void SelectingAHorseStartsTheChosenFlow()
	{
		Session s = Owner();
		Do(s, "press Bt_training_Style", "press Training Horses");
		// Training and single events share Scene_SelectHorse, and the flow chosen before decides
		// where Select leads.
		Assert.True(s.Shows("This horse can get attribute pts. in training"));
		Do(s, "press Select");
		Assert.Equal("Scene_Training", s.Scene);
		Assert.Equal("Training", GameData.Instance.eventoSel.nome);

		Do(s, "level Scene_Farm", "press SinglePlayer", "press Enter", "press Select");
		Assert.Equal("Scene_pista01", s.Scene);
		Assert.Equal(new[] { "Scene_SelectHorse", "Scene_LoadingRace", "Scene_pista01" }, Engine.LevelsRequested.Skip(Engine.LevelsRequested.Count - 3));
		Assert.Equal(1, GameData.Instance.eventoSel.cavaloPlayer.id);
	}

	[Fact]
	public void ResultsListTheArrivalsReportAndShowAds()
	{
		Session s = Owner();
		Do(s, "press SinglePlayer", "press Enter", "press Select");
		EventoData ev = GameData.Instance.eventoSel;
		// The seven AI horses finish first, so the player's Cold Morning is listed eighth.
		for (int i = 0; i < 7; i++) ev.CavaloEnd(ev.cavalos[i] as HorseData);
		Do(s, "press Results");
		Assert.Equal("Scene_Results", s.Scene);
		Assert.True(s.Shows("01 First Cup Results"));
		Assert.True(s.Shows("1: " + (ev.cavalos[0] as HorseData).nome));
		Assert.True(s.Shows("8: Cold Morning"));
		// Report Time sends one score to the first event's board, and 10 frames later the horses2
		// ad has been shown.
		Do(s, "press Report Time", "press Show Leaderboard", "frames 10");
		Assert.Equal("LEADERBOARD_ID_01", Social.Scores.Single().Key);
		Assert.Contains(Engine.Log, l => l.StartsWith("Leaderboard: LEADERBOARD_ID_01"));
		Assert.Contains("horses2", AdService.Shown);
		Do(s, "press OK");
		Assert.Equal("Scene_Farm", s.Scene);
	}

	[Fact]
	public void TournamentNeedsTheFullVersion()
	{
		Session s = Owner();
		Do(s, "press Tournament");
		Assert.True(s.Shows("Tournament require full version."));
		Do(s, "press Ok");
		Assert.Equal("Scene_Farm", s.Scene);
	}

	[Fact]
	public void FacebookBonusIsPaidOnce()
	{
		Session s = NewPlayer();
		// Three frames: finger 0 goes down on this point, a second finger lands elsewhere, and
		// finger 0 lifts. Together they pay 50.
		Vector2 on = Find<e>().guiTexture.pixelInset.center;
		Input.multiTouchEnabled = true;
		foreach (Touch[] frame in new[] {
			new[] { new Touch { fingerId = 0, position = on, phase = TouchPhase.Began } },
			new[] { new Touch { fingerId = 0, position = on, phase = TouchPhase.Stationary }, new Touch { fingerId = 1, phase = TouchPhase.Began } },
			new[] { new Touch { fingerId = 0, position = on, phase = TouchPhase.Ended } } })
		{
			Input.touches = frame;
			Engine.Frame();
		}
		Assert.Equal(9999999 + 50, Player.cash);
		Input.multiTouchEnabled = false;
		// A second claim by tap must pay nothing, and the saved cash holds only the single bonus.
		Do(s, "tap AddCoins");
		Assert.Equal(9999999 + 50, Player.cash);
		Assert.Equal(9999999 + 50, PlayerPrefs.GetFloat("cash"));
	}

	[Fact]
	public void OtherAppsOpensItsLinkAndGoesBack()
	{
		Session s = NewPlayer();
		Do(s, "level Scene_Others", "press Get it now!");
		Assert.Equal("http://apps.example/app/id000000000", Application.OpenedURLs.Single());
		Do(s, "press Back");
		Assert.Equal("Scene_Farm", s.Scene);
	}

	[Fact]
	public void TestHorseFollowsItsSlidersAndButton()
	{
		Run();
		horse_copy test = Scenes.Inspector(new GameObject("horse").AddComponent<horse_copy>());
		// Thirty frames of pressing btnTexture with the slider set to 40 must leave Slide at 40
		// and the horse faster, moved forward on z and turned past 300 degrees.
		for (int i = 0; i < 30; i++) { GUI.Press("btnTexture"); GUI.Slide(0, 40); Engine.Frame(); }
		Assert.Equal(40, horse_copy.Slide);
		Assert.True(test.speed > 20);
		Assert.True(test.transform.position.z > 1);
		Assert.True(test.transform.eulerAngles.y > 300);
	}

	[Fact]
	public void GizmosDrawThePathsAndWaypoints()
	{
		Session s = Owner();
		Do(s, "gizmos");
		Assert.Equal(41, Gizmos.Drawn.Count);
		Do(s, "press Bt_training_Style", "press Training Horses", "press Select", "gizmos");
		Assert.Equal(Scenes.Route.Length + 1, Gizmos.Drawn.Count(d => d.StartsWith("sphere")));
	}
}
