/*
 * Keeps one tournament run: the player's horse, the AI opponents, the current round and the
 * participant count, shared through a lazily created static instance. CreateNovo fills a new run
 * from GameData, zeroes points, writes it to PlayerPrefs and ranks it, and Load rebuilds the same
 * fields from those keys and ranks again. GetPosicoes has to run after points change, because
 * GetWinner and cavalosOrdemPos read the positions it writes. GetNextEvento turns the player's
 * group and the current round into that round's event.
 */
using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class GameDataTorneio{
	[NonSerialized] public static GameDataTorneio Instance;
	
	public HorseData cavaloPlayer;
	public Array cavalosAi;
	public Array cavalosOrdemPos;
	public int rodadaCorrente;
	public int participantes;
	
	
	/// <summary>
	/// A fresh object starts at round 1 with no horses, so CreateNovo or Load has to fill it before
	/// the other methods have data to work on.
	/// </summary>
	public GameDataTorneio (){

		rodadaCorrente=1;
	}
	
	public static GameDataTorneio GetInstance (){
		if (Instance==null) Instance = new GameDataTorneio();
		return Instance;
	}

	public virtual  void CreateNovo (HorseData aPlayerHorse, int aParticipantes  ){
		
		cavaloPlayer = aPlayerHorse;
		participantes = aParticipantes;
		rodadaCorrente = 1;
		// Opponents come from the player's group and number participantes-1, so participantes
		// counts the player: with 8 participants, seven AI horses are drawn.
		cavalosAi = GameData.GetInstance().GetRandoHorses(aPlayerHorse.grupo, participantes-1);
		
		// Points live on the HorseData objects themselves, so every horse starts the run at 0.
		cavaloPlayer.pontosTorneio = 0;
		for(int i=0; i< cavalosAi.length; i++){
			HorseData horseData = cavalosAi[i] as HorseData;
			horseData.pontosTorneio = 0;
		}
		
		// Persists the new run, then ranks it; with every score at 0, the order is whatever the
		// sort leaves.
		Save();
		GetPosicoes();
	}

	/// <summary>
	/// Removes only t_idplayer. The other t_ keys stay, but Load treats the missing id as no saved
	/// run and returns false.
	/// </summary>
	public virtual  bool DeleteCurrent (){
		if (!PlayerPrefs.HasKey("t_idplayer")) 
			return false;
			
		PlayerPrefs.DeleteKey("t_idplayer");
        PlayerPrefs.Save();
		return true;
	}

	/// <summary>
	/// Returns false without writing if either horse field is null. AI horses are stored by list
	/// index as t_idai0/t_aipt0, t_idai1/t_aipt1 and so on, the layout Load reads back.
	/// </summary>
	public virtual  bool Save (){		
		
		if (cavalosAi==null) return false;
		if (cavaloPlayer==null) return false;
		
		PlayerPrefs.SetInt("t_rodada", rodadaCorrente);
		PlayerPrefs.SetInt("t_participantes", participantes);
		PlayerPrefs.SetInt("t_idplayer", cavaloPlayer.id);
		PlayerPrefs.SetInt("t_playerpt", cavaloPlayer.pontosTorneio);
  					
  		for(int i=0; i< cavalosAi.length; i++){
			HorseData horseData = cavalosAi[i] as HorseData;
			PlayerPrefs.SetInt("t_idai"+i, horseData.id);
			PlayerPrefs.SetInt("t_aipt"+i, horseData.pontosTorneio);			
		}
		
		PlayerPrefs.Save();
		
		return true; 
  	}
	
	
	/// <summary>
	/// Returns false when no run is saved, when the stored id is not one of the player's horses, or
	/// when any stored horse id is not found. Round, participant count and cavaloPlayer are
	/// assigned before the later checks, so a failed load can leave them changed.
	/// </summary>
	public virtual  bool Load (){		
		if (!PlayerPrefs.HasKey("t_idplayer")) 
			return false;
			
  		int nHorseId = 0;
  		HorseData horseData = null;
  		rodadaCorrente = PlayerPrefs.GetInt("t_rodada");
  		participantes = PlayerPrefs.GetInt("t_participantes");
  		
  		nHorseId = PlayerPrefs.GetInt("t_idplayer");
		if ( ! GameData.GetInstance().userData.playerData.IdIsHorsePlayer(nHorseId) ) return false;
	 
		horseData = GameData.GetInstance().GetHorseById(nHorseId);
		if (horseData==null) return false;			
		horseData.pontosTorneio = PlayerPrefs.GetInt("t_playerpt");
		cavaloPlayer = horseData;
		
		cavalosAi = new Array();
		// Reads participantes-1 entries, the same count CreateNovo drew and Save wrote.
		for(int i=0; i< participantes-1; i++){
			nHorseId =  PlayerPrefs.GetInt("t_idai"+i);			
			horseData = GameData.GetInstance().GetHorseById(nHorseId);
			if (horseData==null) return false;
			horseData.pontosTorneio = PlayerPrefs.GetInt("t_aipt"+i);	
			cavalosAi.Push(horseData);					
		}
		GetPosicoes();
		
		return true; 
  	}

	/// <summary>
	/// Reflects the last GetPosicoes call. It checks the player first and returns null when no
	/// horse holds position 1.
	/// </summary>
	public virtual  HorseData GetWinner (){
		if (cavaloPlayer.posicaoTorneio==1) return cavaloPlayer;
		
		for(int i=0; i< cavalosAi.length; i++){
			HorseData horseData = cavalosAi[i] as HorseData;
			if (horseData.posicaoTorneio==1) return horseData;			
		}
		
		return null; 
	}
	
	/// <summary>
	/// Ranks every horse by pontosTorneio, highest first, writing posicaoTorneio and rebuilding
	/// cavalosOrdemPos in that order; does nothing if either horse field is null.
	/// </summary>
	public virtual void GetPosicoes (){
		if (cavaloPlayer==null) return;
		if (cavalosAi==null) return;
				
		Array cavalos= new Array();
		cavalos.Push(cavaloPlayer);
		for(int i=0; i< cavalosAi.length; i++){
			HorseData horseData = cavalosAi[i] as HorseData;
			cavalos.Push(horseData);			
		}
		cavalos.Sort((x, y) => Compare(x as HorseData, y as HorseData));
		cavalosOrdemPos = new Array();
		// Walking the ascending list from its end gives the top score position 1: points 5, 9, 2
		// sort to 2, 5, 9, then 9 gets 3-2=1, 5 gets 2 and 2 gets 3. Equal scores still get
		// distinct positions, in the order the sort left them.
		for(int i=cavalos.length-1; i>=0; i--){
			HorseData horseData = cavalos[i] as HorseData;
			horseData.posicaoTorneio = cavalos.length-i;
			cavalosOrdemPos.push(horseData);
		}
	}
	
	/// <summary>
	/// Negative when a has fewer points, so sorting with it is ascending.
	/// </summary>
	public static int Compare(HorseData a , HorseData b){
        return a.pontosTorneio - b.pontosTorneio;
    }
	
	
	/// <summary>
	/// If the group is not 1 to 3 or the round is not 1 to 8, the result is a new EventoData that
	/// createEventoTour never filled. Each group and round pair has its own id, tour01 to tour24.
	/// Group 3 rotates three tracks while groups 2 and 1 always use Pista01, and the two numbers
	/// after 0 are higher for lower group numbers and in later rounds.
	/// </summary>
	public virtual EventoData GetNextEvento (){
		EventoData ed = null;
		
		ed = new EventoData();
		if (cavaloPlayer.grupo==3){		
			switch(rodadaCorrente){
				case 1: ed.createEventoTour("tour01", "Tournament, Round 1","Pista01","Scene_pista01",0,60,1, cavaloPlayer.grupo, cavalosAi); break;
				case 2: ed.createEventoTour("tour02", "Tournament, Round 2","Pista02","Scene_pista02",0,60,1, cavaloPlayer.grupo, cavalosAi); break;
				case 3: ed.createEventoTour("tour03", "Tournament, Round 3","Pista03","Scene_pista03",0,60,1, cavaloPlayer.grupo, cavalosAi); break;
				case 4: ed.createEventoTour("tour04", "Tournament, Round 4","Pista03","Scene_pista03",0,60,1, cavaloPlayer.grupo, cavalosAi); break;
				case 5: ed.createEventoTour("tour05", "Tournament, Round 5","Pista02","Scene_pista02",0,80,2, cavaloPlayer.grupo, cavalosAi); break;
				case 6: ed.createEventoTour("tour06", "Tournament, Round 6","Pista01","Scene_pista01",0,80,2, cavaloPlayer.grupo, cavalosAi); break;
				case 7: ed.createEventoTour("tour07", "Tournament, Round 7","Pista02","Scene_pista02",0,80,2, cavaloPlayer.grupo, cavalosAi); break;
				case 8: ed.createEventoTour("tour08", "Tournament, Round 8","Pista03","Scene_pista03",0,80,2, cavaloPlayer.grupo, cavalosAi); break;
			}
		}
		
		if (cavaloPlayer.grupo==2){		
			switch(rodadaCorrente){
				case 1: ed.createEventoTour("tour09", "Tournament, Round 1","Pista01","Scene_pista01",0,120,1, cavaloPlayer.grupo, cavalosAi); break;
				case 2: ed.createEventoTour("tour10", "Tournament, Round 2","Pista01","Scene_pista01",0,120,1, cavaloPlayer.grupo, cavalosAi); break;
				case 3: ed.createEventoTour("tour11", "Tournament, Round 3","Pista01","Scene_pista01",0,120,1, cavaloPlayer.grupo, cavalosAi); break;
				case 4: ed.createEventoTour("tour12", "Tournament, Round 4","Pista01","Scene_pista01",0,120,1, cavaloPlayer.grupo, cavalosAi); break;
				case 5: ed.createEventoTour("tour13", "Tournament, Round 5","Pista01","Scene_pista01",0,120,2, cavaloPlayer.grupo, cavalosAi); break;
				case 6: ed.createEventoTour("tour14", "Tournament, Round 6","Pista01","Scene_pista01",0,160,2, cavaloPlayer.grupo, cavalosAi); break;
				case 7: ed.createEventoTour("tour15", "Tournament, Round 7","Pista01","Scene_pista01",0,160,2, cavaloPlayer.grupo, cavalosAi); break;
				case 8: ed.createEventoTour("tour16", "Tournament, Round 8","Pista01","Scene_pista01",0,160,2, cavaloPlayer.grupo, cavalosAi); break;
			}
		}
		
		if (cavaloPlayer.grupo==1){		
			switch(rodadaCorrente){
				case 1: ed.createEventoTour("tour17", "Tournament, Round 1","Pista01","Scene_pista01",0,180,1, cavaloPlayer.grupo, cavalosAi); break;
				case 2: ed.createEventoTour("tour18", "Tournament, Round 2","Pista01","Scene_pista01",0,180,1, cavaloPlayer.grupo, cavalosAi); break;
				case 3: ed.createEventoTour("tour19", "Tournament, Round 3","Pista01","Scene_pista01",0,180,1, cavaloPlayer.grupo, cavalosAi); break;
				case 4: ed.createEventoTour("tour20", "Tournament, Round 4","Pista01","Scene_pista01",0,180,1, cavaloPlayer.grupo, cavalosAi); break;
				case 5: ed.createEventoTour("tour21", "Tournament, Round 5","Pista01","Scene_pista01",0,200,2, cavaloPlayer.grupo, cavalosAi); break;
				case 6: ed.createEventoTour("tour22", "Tournament, Round 6","Pista01","Scene_pista01",0,200,2, cavaloPlayer.grupo, cavalosAi); break;
				case 7: ed.createEventoTour("tour23", "Tournament, Round 7","Pista01","Scene_pista01",0,200,2, cavaloPlayer.grupo, cavalosAi); break;
				case 8: ed.createEventoTour("tour24", "Tournament, Round 8","Pista01","Scene_pista01",0,200,2, cavaloPlayer.grupo, cavalosAi); break;
			}
		}		
		
				
		return ed;
	}
}
