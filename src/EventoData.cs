/*
 * Holds one race's setup and live results. Four create methods prepare the fields: training,
 * normal event, tournament and multiplayer, the last filled further by addHorseToMultiplayer.
 * During the race, CavaloCompletaVolta tracks which horses are on the leading lap. CavaloEnd
 * records the finish order and, one place short of full, fills the remaining places. It then
 * scores points and prizes, updates the player's cash and stats, and saves. SaveEvento and
 * LoadEvent keep the best time and its holder in PlayerPrefs under keys built from id.
 */
using UnityEngine;
using UnityScript.Lang;


[System.Serializable]
public class EventoData {
	public	string id;
	public	string nome;
	/// <summary>
	/// Race kind as set by the create methods: 0 training, 1 normal, 2 multiplayer, 3 tournament;
	/// CavaloEnd scores only 1, 2 and 3.
	/// </summary>
	public	int         tipo =  0;
	public	int participantes =  0;
	public	string cena;
	public	int voltas =  0;
	public	int         custo =  0;
	public	int         premio =  0;
	/// <summary>
	/// 9999 serves as the no-record value for the best time.
	/// </summary>
	public	float       melhorTempo =  0;
	public	string      nomeMelhorTempo;
	public	string textureBG;
	public	int pontuacaoMedia =  0;
	public	int         grupoBase =  0;
	
	public	Array   cavalos;
	public	HorseData cavaloPlayer =  null;
	public	Array   uniformes;	
	/// <summary>
	/// Finish order; each horse's posicao equals its index here, so index 0 is the winner.
	/// </summary>
	public	Array   ordemChegada;
	/// <summary>
	/// Horses on the leading lap, in the order they reached it.
	/// </summary>
	public	Array   ordemVolta;
	
	/// <summary>
	/// 0 after any create method, 3 once CavaloEnd has placed every horse.
	/// </summary>
	public	int estado =  0;
	public	int voltaCorrente =  0;
	
	public virtual void createMultiPlayer(HorseData aCavaloPlayer) {
		id = "Multiplayer";
		estado = 0;
		tipo = 2; // Multiplayer
		voltas = 2;
		nome = "Multiplayer";
		participantes = 1;
		cavaloPlayer = aCavaloPlayer;
		cavalos = new Array();
		
		ordemChegada = new Array();
		ordemVolta = new Array();
		
		// A negative posicao marks a horse as not yet finished; CavaloEnd places a horse only
		// while it is negative.
		cavaloPlayer.posicao = -1;
		voltaCorrente = 1;
		premio = 40;
	}


	/// <summary>
	/// Call after createMultiPlayer, which creates the empty cavalos Array this pushes onto.
	/// </summary>
	public virtual void addHorseToMultiplayer(HorseData aCavaloPlayer) {
		participantes ++;
		aCavaloPlayer.posicao = -1;
		cavalos.push(aCavaloPlayer);
	}

	public virtual void createEventoTour(string aId, string aNome, string aTexture, string aCena, int aCusto, object aPremio, int aVoltas, int aGrupo, Array aHorsesAis) {
		id = aId;
		estado = 0;
		tipo = 3; // Torneio
		nome = aNome;
		textureBG = aTexture;
		cena = aCena;
		// The field size is fixed at 8 whatever the length of aHorsesAis, and the average below
		// divides by it.
		participantes = 8; // num cavalos da corrida
		custo = aCusto;
		premio = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(aPremio);
		voltas = aVoltas;
		cavaloPlayer = null;
		cavalos = aHorsesAis;
		
		ordemChegada = new Array();
		ordemVolta = new Array();
		voltaCorrente = 1;
		grupoBase = aGrupo;
		melhorTempo = 9999;
		
		// dados para calcular os pontos
		int sum = 0;
		HorseData horseRace;
		for(int i=0;i<cavalos.length;i++) {
			 horseRace = cavalos[i] as HorseData;	
			horseRace.pontosJaCalculado = false;
			horseRace.posicao = -1;
			horseRace.currentLap = 1;
			sum += horseRace.pontos;
		}
		// Integer division, e.g. seven horses totalling 700 points give 700/8 = 87, minus 1 = 86.
		pontuacaoMedia = (sum/participantes)-1;
	}

	public virtual void createTreino(HorseData aCavaloPlayer) {
		id = "Training";
		estado = 0;
		tipo = 0; // Treino
		voltas = 2;
		nome = "Training" ;
		participantes = 2;
		cavaloPlayer = aCavaloPlayer;
		// participantes-1 asks GameData for one rival from the player's group.
		cavalos = GameData.Instance.GetRandoHorses(cavaloPlayer.grupo,participantes-1);
		
		ordemChegada = new Array();
		ordemVolta = new Array();

		cavaloPlayer.posicao =-1;
		voltaCorrente = 1;
		HorseData horseRace;
		for(int i=0;i<cavalos.length;i++) {
			 horseRace = cavalos[i] as HorseData;		
			horseRace.posicao = -1;
		}
	}

	
	public virtual void createEvento(string aId, string aNome, string aTexture, string aCena, int aCusto, object aPremio, int aVoltas, int aGrupo) {
		id = aId;
		estado = 0;
		tipo = 1; // Normal
		nome = aNome;
		textureBG = aTexture;
		cena = aCena;
		participantes = 8; // num cavalos da corrida
		custo = aCusto;
		premio = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(aPremio);
		voltas = aVoltas;
		cavaloPlayer = null;
		// Seven AI horses; cavaloPlayer stays null here, yet CavaloEnd dereferences it, so it must
		// be assigned before the race ends.
		cavalos = GameData.Instance.GetRandoHorses(aGrupo,participantes-1);
		
		ordemChegada = new Array();
		ordemVolta = new Array();
		voltaCorrente = 1;
		grupoBase = aGrupo;
		melhorTempo = 9999;
		
		// dados para calcular os pontos
		int sum = 0;
		HorseData horseRace;
		for(int i=0;i<cavalos.length;i++) {
			horseRace = cavalos[i] as HorseData;	
			horseRace.pontosJaCalculado = false;
			horseRace.posicao = -1;
			horseRace.currentLap = 1;
			sum += horseRace.pontos;
		}
		pontuacaoMedia = (sum/participantes)-1;
	}
	
	/// <summary>
	/// A horse reaching a lap beyond voltaCorrente restarts the list with itself as leader; horses
	/// on the current lap are appended; horses on earlier laps are ignored.
	/// </summary>
	public virtual void CavaloCompletaVolta(HorseData aCavalo) {		
		if(aCavalo.currentLap > voltaCorrente) {
			ordemVolta.Clear();
			voltaCorrente = aCavalo.currentLap;
			ordemVolta.Push(aCavalo);
		}
		else if(aCavalo.currentLap == voltaCorrente) {
			ordemVolta.Push(aCavalo);
		}
	}

	public virtual void CavaloEnd(HorseData aCavalo) {
		HorseData horseRace;
		int i = 0;
		
		// Once every place is filled, later calls change nothing.
		if(ordemChegada.length == participantes)
			return;
		
		// The posicao check keeps a repeated call for the same horse from adding it twice.
		if(aCavalo.posicao < 0) {
			aCavalo.posicao = ordemChegada.length;
			ordemChegada.Push(aCavalo);
		}
		
		if(aCavalo.posicao == 0) { // Venceu
			// The record is replaced only while it exceeds voltas*26 seconds: with 2 laps, once it
			// is 52 or less it stays.
			if(aCavalo.raceSeconds < melhorTempo && melhorTempo > voltas * 26) {
				nomeMelhorTempo = aCavalo.nome;
				melhorTempo = aCavalo.raceSeconds;
			}
		}
		
		// One place short of full, the race is closed; a single-participant multiplayer race
		// closes on its first finisher.
		if(ordemChegada.length == (participantes-1) ||participantes == 1 ) {
			// If the player has not finished, they take the last place; otherwise every unplaced
			// AI horse is appended in cavalos order.
			if(cavaloPlayer.posicao < 0) {
				cavaloPlayer.posicao = ordemChegada.length;
				ordemChegada.push(cavaloPlayer);
			}
			else {
				for(i=0;i<cavalos.length;i++) {
					horseRace = cavalos[i] as HorseData;	
					if(horseRace.posicao < 0) {
						horseRace.posicao = ordemChegada.length;
						ordemChegada.push(horseRace);
					}
				}
			}
			estado = 3;
			
			
			
			////////////////////////////////////
			//// SIMULAÇÃO DO TORNEIO GERAL
			////////////////////////////////////
			
			if(tipo == 1 ||tipo == 3  || tipo == 2) { 
				float premioMul = 100;
				float pontuacaoP;
				float pontuacaoH;	
				int bonus = 30;
				// Bonus is 40 for group 1, 35 for group 2 and 30 otherwise.
				if(grupoBase==2) {
					bonus = 35;
				}
				else if (grupoBase == 1) {
						bonus = 40;
				}
				for(i=0;i<ordemChegada.length;i++) {
					horseRace = ordemChegada[i] as HorseData;	
					pontuacaoP = pontuacaoMedia;
					pontuacaoH = horseRace.pontos;
					
					// Float math truncated to int, e.g. media 86, pontos 100, bonus 30, i=0:
					// 0.86*30 = 25.8 gives 25; at i=7 the factor is 30-28 = 2.
					horseRace.pontosEvento = (int)((pontuacaoP/pontuacaoH)*(bonus-(4*i)));
					
					horseRace.pontos = horseRace.pontos +  horseRace.pontosEvento;
					// Prize share by place is 100, 70, 50, 40, 30, 20, 10, 0 percent; with premio
					// 40 that is 40, 28, 20, 16, 12, 8, 4, 0.
					horseRace.premio = (int)((premio*premioMul)/100);
					horseRace.pontosJaCalculado = true;
	
					if(i==0) 
						premioMul -= 30;
					else if(i==1) 
						premioMul -= 20;
					else
						premioMul -= 10;

					// Only the player's own horse, matched by id, changes cash: prize in, entry
					// cost out, one race and possibly one win counted.
					if(horseRace.id == cavaloPlayer.id) {
						GameData.Instance.userData.playerData.cash = GameData.Instance.userData.playerData.cash + horseRace.premio;
						GameData.Instance.userData.playerData.cash = GameData.Instance.userData.playerData.cash - custo;
						GameData.Instance.userData.playerData.corridas ++;
						if(horseRace.posicao == 0) { // venceu
							GameData.Instance.userData.playerData.vitorias ++;
						}
					}
					
					// Tournament round points by place; eighth place and below score 0.
					if(tipo == 3) { // pontos do grupo
						horseRace.pontosRodada = 0;
						if(i == 0)	horseRace.pontosRodada = 16;
						if(i == 1)	horseRace.pontosRodada = 12;
						if(i == 2)	horseRace.pontosRodada = 8;
						if(i == 3)	horseRace.pontosRodada = 5;
						if(i == 4)	horseRace.pontosRodada = 3;
						if(i == 5)	horseRace.pontosRodada = 2;
						if(i == 6)	horseRace.pontosRodada = 1;
						horseRace.pontosTorneio = horseRace.pontosTorneio + horseRace.pontosRodada;
					}
				}
				
				if(tipo ==1 ) {
					GameUtil gameUtil = new GameUtil();
					gameUtil.SimulaEvents();
					
					
					SaveEvento();
				}
				else if(tipo == 3 ) { // tenho que atualizar o torneio
					// The round counter advances only while below 9, so it never passes 9.
					if(GameDataTorneio.GetInstance().rodadaCorrente < 9)
						GameDataTorneio.GetInstance().rodadaCorrente ++;
					GameDataTorneio.GetInstance().Save();
					GameDataTorneio.GetInstance().GetPosicoes();
				}
				
				// Runs for all three scored race kinds, after the type-specific saves.
				GameData.Instance.SaveData();
			}
		}
	}
	
	public virtual void SaveEvento() {
		// melhor tempo
		string key = id+"nomeMelhorTempo";
		// Keys are prefixed with id, so each event keeps its own record.
		PlayerPrefs.SetString(key,nomeMelhorTempo);
		
		key= id+"besttime";
		PlayerPrefs.SetFloat(key,melhorTempo);
	}
	
	public virtual void LoadEvent() {
		// melhor tempo
		string key = id+"nomeMelhorTempo";
		if(PlayerPrefs.HasKey(key))
			nomeMelhorTempo =PlayerPrefs.GetString(key);
		
		// Reset first so an event with no stored key does not inherit a previous event's time.
		melhorTempo = 9999;
		
		key= id+"besttime";
		if(PlayerPrefs.HasKey(key)) {
			melhorTempo =PlayerPrefs.GetFloat(key);
			// A stored value below 1 is treated as no record.
			if(melhorTempo < 1) melhorTempo = 9999;
		}
	}
}
