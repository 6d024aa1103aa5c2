/*
 * Checks the game's save, trade, race-scoring, tournament, attribute-cap and mesh rules by calling
 * its classes directly instead of going through screens. Run opens a session on this test's own
 * save folder. Load clears GameData.Instance before LoadOrCreate, so values come from the save
 * rather than from a leftover instance. Player reads through GameData.Instance, so it follows
 * whichever instance Load made last. Event sets up a one-event list, and the scoring tests finish
 * horses in a chosen order through CavaloEnd.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

/// <summary>The rules that the jobs rest on, through the game's own classes.</summary>
public class GameRulesTests : Play
{
	static GameData Load()
	{
		GameData.Instance = null;
		GameData data = GameData.GetInstance();
		data.LoadOrCreate();
		return data;
	}

	[Fact]
	public void SaveComesBackInTheNextRun()
	{
		Run();
		GameData data = Load();
		Assert.Equal(9999999, Player.cash);
		data.GetHorseById(5).pontos = 123;
		data.GetHorseById(5).pushPlus = 2;
		Player.nome = "Ana";
		Player.BuyHorse(5, 500);
		data.cavalosG2.Push(new HorseData { id = 91, paiId = 5, maeId = 3, nome = "Foal", textureBase = "33" });
		data.SaveData();

		// This is a new session on the same folder, so everything asserted below must have gone
		// through SaveData.
		Run();
		data = Load();
		Assert.Equal(123, data.GetHorseById(5).pontos);
		Assert.Equal(2, data.GetHorseById(5).pushPlus);
		Assert.Equal("Ana", Player.nome);
		Assert.Equal(5, Player.idCavalo1);
		Assert.Equal(9999499, Player.cash);
		HorseData foal = data.GetHorseById(91);
		Assert.Equal("Foal", foal.nome);
		Assert.Equal(2, foal.grupo);
		Assert.Equal(1, data.numBreeds);
		Assert.Equal(91, data.maxId);

		data.cavalosG2.RemoveAt(data.cavalosG2.length - 1);
		data.SaveData();
		Run();
		Assert.Null(Load().GetHorseById(91));
	}

	[Fact]
	public void BuyingFillsTheFirstFreeSlotAndSellingPaysSeventyPercent()
	{
		PlayerData player = new PlayerData { cash = 1000, idCavalo1 = 7 };
		player.BuyHorse(3, 400);
		Assert.Equal(3, player.idCavalo2);
		Assert.Equal(600, player.cash);
		Assert.Equal(2, player.GetNumHorses());

		// Selling pays 70 percent of valor, truncated: 155 × 0.7 = 108.5, so cash goes from 600 to
		// 708. Selling horse 50, which is not owned, pays nothing.
		player.SellHorse(new HorseData { id = 7, valor = 155 });
		Assert.Equal(0, player.idCavalo1);
		Assert.Equal(708, player.cash);
		player.SellHorse(new HorseData { id = 50, valor = 1000 });
		Assert.Equal(708, player.cash);

		PlayerData full = new PlayerData { cash = 100, idCavalo1 = 1, idCavalo2 = 2, idCavalo3 = 3, idCavalo4 = 4, idCavalo5 = 5,
			idCavalo6 = 6, idCavalo7 = 7, idCavalo8 = 8, idCavalo9 = 9, idCavalo10 = 10 };
		// All ten slots are full, so the purchase is refused and cash stays at 100 even though 50
		// is affordable.
		full.BuyHorse(11, 50);
		Assert.False(full.IdIsHorsePlayer(11));
		Assert.Equal(100, full.cash);
	}

	/// <summary>An event of group 3 with a fee of 24 and a prize of 120; the player owns horse 2.</summary>
	static EventoData Event()
	{
		GameData data = Load();
		Player.BuyHorse(2, 0);
		EventoData ev = new EventoData();
		ev.createEvento("EV", "Test Cup", "Pista02", "Scene_pista02", 24, 120, 2, 3);
		ev.cavaloPlayer = data.GetHorseById(2);
		ev.cavaloPlayer.posicao = -1;
		data.eventos = new Array();
		data.eventos.Push(ev);
		return ev;
	}

	[Fact]
	public void AWinScoresPaysAndIsSaved()
	{
		Run();
		EventoData ev = Event();
		HorseData strong = new HorseData { push = 20, resistencia = 20, vitalidade = 20 }, weak = new HorseData { push = -20, resistencia = -20, vitalidade = -20 };
		// A second event of group 3 with an average of 100 must also be scored when this race
		// ends: the strong horse gets 30 and the weak one 26.
		EventoData other = new EventoData { cavalos = new Array(), pontuacaoMedia = 100, grupoBase = 3 };
		other.cavalos.Push(weak);
		other.cavalos.Push(strong);
		GameData.Instance.eventos.Push(other);
		float cash = Player.cash;
		int average = ev.pontuacaoMedia;
		ev.cavaloPlayer.raceSeconds = 80;
		ev.CavaloEnd(ev.cavaloPlayer);
		// Six of the seven AI horses finish after the player. The seventh, cavalos[6], must then
		// be placed last by itself, which closes the event (estado 3).
		for (int i = 0; i < 6; i++) ev.CavaloEnd(ev.cavalos[i] as HorseData);

		Assert.Equal(3, ev.estado);
		Assert.Equal(8, ev.ordemChegada.length);
		Assert.Same(ev.cavaloPlayer, ev.ordemChegada[0]);
		Assert.Same(ev.cavalos[6], ev.ordemChegada[7]);
		// Points are 30 scaled by the event's average over 100 and truncated, so an average of 80
		// would give 24.
		Assert.Equal((int)((average / 100f) * 30), ev.cavaloPlayer.pontosEvento);
		// Prizes are shares of the 120 prize by place: 100, 70, 50, 40, 30, 20, 10 and 0 percent.
		Assert.Equal(new[] { 120, 84, 60, 48, 36, 24, 12, 0 }, ev.ordemChegada.Cast<HorseData>().Select(h => h.premio));
		Assert.Equal(cash + 120 - 24, Player.cash);
		Assert.Equal(1, Player.corridas);
		Assert.Equal(1, Player.vitorias);
		Assert.Equal(80, PlayerPrefs.GetFloat("EVbesttime"));
		Assert.Equal(Player.cash, PlayerPrefs.GetFloat("cash"));
		Assert.Equal(new[] { 30, 26 }, new[] { strong.pontosEvento, weak.pontosEvento });
	}

	[Fact]
	public void APlayerWhoDoesNotFinishIsPlacedLast()
	{
		Run();
		EventoData ev = Event();
		float cash = Player.cash;
		// Once the seven AI horses have finished, the player is placed eighth (posicao 7) with no
		// prize, and the 24 fee is still charged.
		for (int i = 0; i < 7; i++) ev.CavaloEnd(ev.cavalos[i] as HorseData);

		Assert.Equal(3, ev.estado);
		Assert.Equal(7, ev.cavaloPlayer.posicao);
		Assert.Equal(0, ev.cavaloPlayer.premio);
		Assert.Equal(cash - 24, Player.cash);
		Assert.Equal(0, Player.vitorias);
		ev.CavaloEnd(ev.cavaloPlayer);
		Assert.Equal(8, ev.ordemChegada.length);
	}

	[Fact]
	public void ATournamentIsSavedRankedAndGivesItsRounds()
	{
		Run();
		GameData data = Load();
		Player.BuyHorse(2, 0);
		GameDataTorneio tour = GameDataTorneio.GetInstance();
		tour.CreateNovo(data.GetHorseById(2), 8);
		Assert.Equal(7, tour.cavalosAi.length);
		Assert.DoesNotContain(tour.cavalosAi.Cast<HorseData>(), h => h.id == 2);
		(tour.cavalosAi[3] as HorseData).pontosTorneio = 16;
		tour.cavaloPlayer.pontosTorneio = 12;
		tour.rodadaCorrente = 5;
		tour.Save();

		GameDataTorneio.Instance = null;
		tour = GameDataTorneio.GetInstance();
		Assert.True(tour.Load());
		Assert.Equal(5, tour.rodadaCorrente);
		Assert.Equal(16, (tour.cavalosOrdemPos[0] as HorseData).pontosTorneio);
		// Standings are sorted by tournament points, so the AI horse with 16 leads and the player
		// with 12 is second.
		Assert.Equal(2, tour.cavaloPlayer.posicaoTorneio);
		Assert.Equal(tour.cavalosOrdemPos[0], tour.GetWinner());
		EventoData round = tour.GetNextEvento();
		Assert.Equal("tour05", round.id);
		Assert.Equal(2, round.voltas);
		Assert.Equal(80, round.premio);

		HorseData player = tour.cavaloPlayer;
		round.cavaloPlayer = player;
		player.posicao = -1;
		round.CavaloEnd(player);
		for (int i = 0; i < 6; i++) round.CavaloEnd(round.cavalos[i] as HorseData);
		// Winning the round adds 16 to 12, making 28 and first place. In the next round the player
		// does not finish, gets no round points and keeps 28.
		Assert.Equal(28, player.pontosTorneio);
		Assert.Same(player, tour.cavalosOrdemPos[0]);
		round = tour.GetNextEvento();
		round.cavaloPlayer = player;
		player.posicao = -1;
		for (int i = 0; i < 7; i++) round.CavaloEnd(round.cavalos[i] as HorseData);
		Assert.Same(player, round.ordemChegada[7]);
		Assert.Equal(0, player.pontosRodada);
		Assert.Equal(28, player.pontosTorneio);

		Player.SellHorse(data.GetHorseById(2));
		Assert.False(GameDataTorneio.GetInstance().Load());
		Assert.True(tour.DeleteCurrent());
		Assert.False(tour.DeleteCurrent());
	}

	[Fact]
	public void AttributeCapsGrowWithTheTrainPack()
	{
		Run();
		HorseData stock = new HorseData(), bred = new HorseData { paiId = 4 };
		// Caps come as a total and then a per-attribute value: 6 and 4 for a stock horse, and 18
		// and 9 once paiId is set.
		Assert.Equal(new[] { 6, 4, 18, 9 }, new[] { GameUtil.GetMaxAtt(stock), GameUtil.GetMaxAttIndividual(stock), GameUtil.GetMaxAtt(bred), GameUtil.GetMaxAttIndividual(bred) });
		PlayerPrefs.SetInt(GameUtil.PROD_TRAIN, 1);
		Assert.Equal(new[] { 12, 7, 24, 12 }, new[] { GameUtil.GetMaxAtt(stock), GameUtil.GetMaxAttIndividual(stock), GameUtil.GetMaxAtt(bred), GameUtil.GetMaxAttIndividual(bred) });
	}

	[Fact]
	public void GridMeshesStayUnderTheIndexLimit()
	{
		Mesh[] meshes = Triangles.GetMeshes(200, 300);
		// There are 60000 triangles in all, and the fullest mesh uses 21666 × 3 = 64998 indices,
		// just under 65535.
		Assert.Equal(new[] { 21666, 21666, 16668 }, meshes.Select(m => m.triangles.Length / 3));
		Assert.All(meshes, m => Assert.True(m.vertices.Length < 65535));
		Assert.Equal(new Vector3(-1, -1, 1).ToString(), meshes[0].vertices[0].ToString());
		Assert.Same(meshes, Triangles.GetMeshes(200, 300));
		Triangles.Cleanup();
		Assert.False(Triangles.HasMeshes());
		// Cleanup destroys the meshes, and a destroyed Unity object tests as false.
		Assert.Null(meshes[0] ? meshes[0] : null);
	}
}
