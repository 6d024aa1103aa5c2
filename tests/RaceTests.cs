/*
 * Drives whole races in the game's scenes. Each test makes an owner with Random seeded to 7 so
 * random draws repeat, presses through the menus into a race and rides it with Session.Ride.
 * RideUntilClosed stops once the event's estado is 3, and fails if 60 rides are not enough.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Races run through the game's own code, from horse selection to the results.</summary>
public class RaceTests : Play
{
	Session Racer()
	{
		UnityEngine.Random.InitState(7);
		return Owner();
	}

	static void RideUntilClosed(Session s)
	{
		for (int i = 0; i < 60 && GameData.Instance.eventoSel.estado != 3; i++) s.Ride(100);
		Assert.Equal(3, GameData.Instance.eventoSel.estado);
	}

	[Fact]
	public void TrainingEndsWithAnAttributePoint()
	{
		Session s = Racer();
		Do(s, "press Bt_training_Style", "press Training Horses", "press Select", "frames 120");
		Assert.True(s.Shows("Lap :1/2"));
		Assert.Equal(2, Engine.SceneObjects.Count(o => o.GetComponent<AICavalo>() != null || o.GetComponent<horse>() != null));
		for (int i = 0; i < 60 && !s.Shows("+1 Point. Select the attribute"); i++) s.Ride(100);
		Assert.Equal(2, GameData.Instance.eventoSel.ordemChegada.length);
		Assert.True(GameObject.Find("Aplausos").GetComponent<Aplausos>().played);
		Transform view = GameObject.Find("HorsePlayerRT/ViewTarget").transform;
		Assert.InRange(Vector3.Distance(Find<SmoothFollow>().transform.position, view.position), 10, 15);
		Assert.Equal(view.position.ToString(), Find<FollowTransform>().transform.position.ToString());
		Assert.False(GameObject.Find("Gate"));
		Do(s, "press Push");
		// The point goes to Push and is saved as pushplus1; after that, Vitality can no longer be
		// pressed.
		Assert.Equal(1, PlayerPrefs.GetInt("pushplus1"));
		Assert.False(s.Do("press Vitality"));
		Do(s, "press Menu");
		Assert.True(s.Shows("Training Results"));
	}

	[Fact]
	public void AnEventRaceScoresPaysAndSaves()
	{
		Session s = Racer();
		Do(s, "press SinglePlayer", "press Enter", "press Select", "frames 120", "hold btnTexture3", "frames 60");
		horse mine = Find<horse>();
		// Holding btnTexture3 gives a negative vdt and turns the horse to a yaw between 270 and
		// 359. Releasing it sets vdt back to 0.
		Assert.True(mine.vdt < 0);
		Assert.InRange(mine.transform.eulerAngles.y, 270, 359);
		Do(s, "release btnTexture3", "frames 90");
		Assert.Equal(0, mine.vdt);
		SystemInfo.deviceType = DeviceType.Handheld;
		// On a handheld, a sideways tilt of 0.5 is read instead and gives a vdt between -30 and
		// -29.
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Do(s, "frames 1");
		Assert.InRange(mine.vdt, -30, -29);
		SystemInfo.deviceType = DeviceType.Desktop;
		float cash = Player.cash;
		RideUntilClosed(s);
		EventoData ev = GameData.Instance.eventoSel;
		Assert.Equal(8, ev.ordemChegada.length);
		HorseData winner = ev.ordemChegada[0] as HorseData;
		// The first event's winner gets 60, and the player's cash grows by exactly the player's
		// own prize.
		Assert.Equal(60, winner.premio);
		Assert.True(winner.raceSeconds > 5);
		Assert.Equal(cash + ev.cavaloPlayer.premio, Player.cash);
		Assert.Equal(1, PlayerPrefs.GetInt("corridas"));
		Assert.Equal(winner.raceSeconds, PlayerPrefs.GetFloat("LEADERBOARD_ID_01besttime"));
		Assert.All((GameData.Instance.eventos[14] as EventoData).cavalos.Cast<HorseData>(), h => Assert.True(h.pontosJaCalculado));
		Do(s, "press Results");
		Assert.True(s.Shows("1: " + winner.nome));
	}

	[Fact]
	public void LeavingARaceChargesTheFee()
	{
		Session s = Racer();
		Do(s, "press SinglePlayer", "press btnsetaR", "press Enter", "press Select", "frames 120");
		AudioSource music = GameObject.Find("GameMusic").GetComponent<AudioSource>();
		Assert.False(music.isPlaying);
		float cash = Player.cash;
		Do(s, "press Leave");
		Assert.Equal("Scene_Farm", s.Scene);
		Assert.True(music.isPlaying);
		// Leaving mid-race charges the second event's 24 fee and saves the new cash. The music,
		// off during the race, resumes on the farm.
		Assert.Equal(cash - 24, Player.cash);
		Assert.Equal(cash - 24, PlayerPrefs.GetFloat("cash"));
	}

	[Fact]
	public void TournamentRoundsToTheStandings()
	{
		Session s = Racer();
		PlayerPrefs.SetInt(GameUtil.FULLPACK, 1);
		Do(s, "press Tournament", "press Create Tournament");
		Assert.True(s.Shows("Current Round: 1/8"));
		Do(s, "press Play Round");
		Assert.Equal("Scene_pista01", s.Scene);
		RideUntilClosed(s);
		Do(s, "press Results");
		Assert.True(s.Shows("Score"));
		// Round 1 shows a +16 score on the results. OK returns to the farm with round 2 and the
		// player's points saved.
		Assert.True(s.Shows("+ 16"));
		Do(s, "press OK");
		Assert.Equal("Scene_Farm", s.Scene);
		Assert.Equal(2, PlayerPrefs.GetInt("t_rodada"));
		Assert.Equal(GameDataTorneio.GetInstance().cavaloPlayer.pontosTorneio, PlayerPrefs.GetInt("t_playerpt"));

		GameDataTorneio.GetInstance().rodadaCorrente = 8;
		GameDataTorneio.GetInstance().Save();
		Do(s, "press Tournament", "press Play Round");
		Assert.Equal("Scene_pista03", s.Scene);
		RideUntilClosed(s);
		Do(s, "press Results", "press OK");
		Assert.Equal("Scene_Results", s.Scene);
		// For each rank n, the text after the one starting with "n " is read as points, and these
		// must fall from first to eighth.
		int[] shown = Enumerable.Range(1, 8).Select(n => int.Parse(s.Screen[s.Screen.FindIndex(t => t.StartsWith(n + " ")) + 1])).ToArray();
		Assert.Equal(shown.OrderByDescending(p => p), shown);
		Do(s, "press OK", "press Tournament");
		Assert.True(s.Shows("Winner: " + GameDataTorneio.GetInstance().GetWinner().nome));
		Do(s, "press Create New");
		Assert.True(s.Shows("Create Tournament"));

		Do(s, "press Create Tournament", "press Leave Tour");
		Assert.True(s.Shows("Tournament will be canceled. Confirm?"));
		Do(s, "press Yes");
		Assert.False(PlayerPrefs.HasKey("t_idplayer"));
	}

	[Fact]
	public void MultiplayerRacesOnceTheOtherPlayerIsIn()
	{
		Session s = Racer();
		Do(s, "level Scene_Menu", "press Multiplayer", "press Select", "frames 30");
		Assert.Same(GameData.Instance.eventoSel.cavaloPlayer, GameNetwork.GetInstance().cavaloPlayer);
		horseNet mine = Find<horseNet>();
		Assert.True(mine.networkView.isMine);
		Assert.Equal(0, GameNetwork.GetInstance().estado);
		Vector3 start = mine.transform.position;
		GameNetwork.GetInstance().cavaloPlayer.raceSeconds = 5;

		// After the remote peer joins, two players are counted, the state becomes 1 and the
		// forward axis carries the horse over 20 units.
		Do(s, "peer join", "axis Vertical 1", "frames 150");
		Assert.Equal(2, GameNetwork.GetInstance().playersConectados);
		Assert.Equal(1, GameNetwork.GetInstance().estado);
		Assert.True(mine.transform.position.z > start.z + 20);
		horseNet remote = Engine.SceneObjects.Select(o => o.GetComponent<horseNet>()).Single(h => h != null && !h.networkView.isMine);
		// The remote copy's private speed is read by reflection and must be 60. The join does not
		// reset the local raceSeconds.
		Assert.Equal(60f, typeof(horseNet).GetField("speed", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(remote));
		Assert.Equal(5, GameNetwork.GetInstance().cavaloPlayer.raceSeconds);
		Assert.Null(remote.transform.FindChild("Cylinder_001").renderer.material.mainTexture);
		Input.multiTouchEnabled = true;
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Do(s, "frames 30");
		// With multi-touch on, the sideways tilt turns the horse to a yaw of 300 to 345.
		Assert.InRange(mine.transform.eulerAngles.y, 300, 345);
		Input.multiTouchEnabled = false;

		Do(s, "peer leave");
		// When the peer leaves, its horse is destroyed, and Leave disconnects and goes back to the
		// farm.
		Assert.False(remote);
		Do(s, "press Leave");
		Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
		Assert.Equal("Scene_Farm", s.Scene);
	}
}
