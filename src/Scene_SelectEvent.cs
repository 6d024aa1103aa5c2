/*
 * Lets the player browse a fixed list of race events and enter one. Awake builds the list with
 * CreateEvents and stores it in GameData, then SetEventData picks the event at idxCorrent, loads
 * its background and calls LoadEvent to fill in its record holder. OnGUI draws the current event's
 * details, its record and its registered horses, along with arrow buttons that move idxCorrent and
 * re-run SetEventData. The Enter button checks version, cash and horse count and sets a message on
 * failure. On success it stores the chosen event in GameData and loads the horse selection scene.
 */
using UnityEngine;

public class Scene_SelectEvent : MonoBehaviour {
	public GUISkin customSkin;
	public GUISkin customSkin2;
	
	public Texture2D btnsetaL;
	public Texture2D btnsetaR;
	private bool iniciado;
	
	/// <summary>
	/// Ordered list of EventoData, indexed by idxCorrent, which SetEventData keeps within the list
	/// bounds.
	/// </summary>
	private UnityScript.Lang.Array arEventos;
	private int idxCorrent;
	private EventoData eventoCorrent;
	
	private Texture2D textureBG;
	
	private string msg;
	
	public Scene_SelectEvent(){
		arEventos = new UnityScript.Lang.Array();
	}
	
	public GUISkin customSkin24;
	public GUISkin customSkin32;
	
	public void Awake(){
		CreateEvents();
		SetEventData();
		// iniciado is set only after the list and current event exist, so OnGUI draws nothing
		// until Awake has finished.
		iniciado = true;
	}
	
	public void Update(){
	}
	
	public void OnGUI() {
		if(!iniciado){
			return;
		}
		
		if(GameData.Instance.isIpad3){
			GUI.skin = customSkin32;
		}else if(GameData.Instance.isRetina){
			GUI.skin = customSkin24;
		}else{
			GUI.skin = customSkin;
		}
		
		float xBoxSize;
		float yBoxSize;
		
		xBoxSize = 0;
		yBoxSize = 0;
		
		if(textureBG != null)
			GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height),textureBG);
		
		GUI.Box(new Rect(Screen.width/10*7.58f, Screen.height*0.098f, Screen.width/10 * 2.4f, Screen.height/10 * 1), "Cash: $"+GameData.Instance.userData.playerData.cash);
		
		// SetEventData clears nomeMelhorTempo before LoadEvent, so the record panel appears only
		// when LoadEvent fills in a name.
		if(eventoCorrent.nomeMelhorTempo != string.Empty){
			xBoxSize = Screen.width/10 * 3.0f;
			yBoxSize = Screen.height/10 * 3.0f;
			
			GUI.BeginGroup(new Rect(Screen.width*0.5f, Screen.height*0.45f, Screen.width*0.2f, Screen.height*0.3f));
			GUI.Box(new Rect(0,0,Screen.width*0.2f, Screen.height*0.29f),"");
			GUI.color = Color.yellow;
			GUI.Label(new Rect(0.02f*Screen.width, Screen.height*0.02f, Screen.width*0.15f, Screen.height*0.07f), "Record");
			GUI.Label(new Rect(0.02f*Screen.width, Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.07f), eventoCorrent.nomeMelhorTempo);
			GUI.Label(new Rect(0.02f*Screen.width, Screen.height*0.18f, Screen.width*0.15f, Screen.height*0.07f), GameUtil.secondsToTime(eventoCorrent.melhorTempo));
			GUI.EndGroup();
			GUI.color = Color.white;
		}
		
		if(GUI.Button(new Rect(Screen.width*0.8f, Screen.height*0.5f, Screen.width*0.06f, Screen.height*0.08f), btnsetaL)){
			audio.Play();
			// Going below 0 or past the last index is corrected by SetEventData.
			idxCorrent--;
			SetEventData();
		}
		if(GUI.Button(new Rect(Screen.width*0.9f, Screen.height*0.5f, Screen.width*0.06f, Screen.height*0.08f), btnsetaR)){
			audio.Play();
			idxCorrent++;
			SetEventData();
		}
		
		// These sizes scale the horse rows inside the group below; e.g. on a 768-high screen
		// yBoxSize is 76 * 8.5 = 646, so the first row sits at 64.6 * 4.9 ≈ 316 px within the
		// group.
		xBoxSize = Screen.width/10 * 4.5f;
		yBoxSize = Screen.height/10 * 8.5f;
		
		GUI.BeginGroup(new Rect(Screen.width*0.09f, Screen.height*0.16f, Screen.width*0.31f, Screen.height*0.84f));
		if(eventoCorrent != null){
			GUI.Box(new Rect(0,Screen.height*0.0f, Screen.width*0.3f, Screen.height*0.07f), eventoCorrent.nome);
			GUI.Label(new Rect(0,Screen.height*0.08f, Screen.width*0.3f, Screen.height*0.07f), "Prize: $"+eventoCorrent.premio);
			GUI.Label(new Rect(0,Screen.height*0.14f, Screen.width*0.3f, Screen.height*0.07f), "Register: $"+eventoCorrent.custo);
			GUI.Label(new Rect(0,Screen.height*0.20f, Screen.width*0.3f, Screen.height*0.07f), "Laps: "+eventoCorrent.voltas);
			GUI.Label(new Rect(0,Screen.height*0.26f, Screen.width*0.3f, Screen.height*0.07f), "Average Score: "+eventoCorrent.pontuacaoMedia);
			GUI.Label(new Rect(0,Screen.height*0.32f, Screen.width*0.3f, Screen.height*0.07f), "registered horses: ");
			float ylabel = 4.9f;
			
			HorseData hd = null;
			int idxhd; 
			// Each registered horse gets a row numbered from 1, each half a tenth of yBoxSize
			// below the previous one; cavalos entries are cast to HorseData.
			for (int i = 0; i < eventoCorrent.cavalos.length; i++) {
				hd = eventoCorrent.cavalos[i] as HorseData;
				idxhd = i+1;
				GUI.Label(new Rect(xBoxSize/10*0.1f, yBoxSize/10*ylabel, xBoxSize/10*9, yBoxSize/10*0.6f), idxhd + " "+ hd.nome);
				ylabel +=0.5f;
			}
		}
		
		GUI.EndGroup();
		
		// msg holds the last Enter failure reason and stays on screen until another one replaces
		// it.
		GUI.Label(new Rect(Screen.width/10 * 5.3f, Screen.height/10 *7.75f, Screen.width/10 *4, Screen.height/10*0.9f), msg);
		
		if(GUI.Button(new Rect(Screen.width/10 * 5.3f, Screen.height/10 * 8.7f, Screen.width/10 *1.8f, Screen.height/10*0.8f), "Cancel")){
			audio.Play();
			Application.LoadLevel("Scene_farm");
		}
		
		if(GUI.Button(new Rect(Screen.width/10 * 7.4f, Screen.height/10 * 8.7f, Screen.width/10 *1.8f, Screen.height/10*0.8f), "Enter")){
			
			// Negative cash is raised to 0 before it is compared with the entry cost.
			if(GameData.Instance.userData.playerData.cash < 0)
				GameData.Instance.userData.playerData.cash = 0;
			
			// Without the full version only indexes 0 and 1 can be entered; e.g. idxCorrent 2
			// shows the full version message.
			if(!GameData.GetInstance().isFull && idxCorrent > 1){
				msg = "Event require Full version.";
				return;
			}
			
			if(eventoCorrent != null){
				// Entry needs cash of at least the event cost plus one owned horse; no cash is
				// deducted here.
				if(GameData.Instance.userData.playerData.cash >= eventoCorrent.custo){
					if(GameData.Instance.userData.playerData.GetNumHorses() >= 1){
						audio.Play();
						GameData.Instance.eventoSel = eventoCorrent;
						// eventoSel and fluxoEstado carry the choice across the scene load through
						// the GameData instance.
						GameData.Instance.fluxoEstado = 1;
						Application.LoadLevel("Scene_SelectHorse");
					}else{
						msg = "You need to buy a horse";
					}
				}else{
					msg = "You need more money.";
				}
			}
		}
	}
	
	/// <summary>
	/// Clears any event list already held in GameData, then pushes fifteen events in display order
	/// and publishes the list as GameData.Instance.eventos. EventoData.createEvento interprets each
	/// set of arguments.
	/// </summary>
	public void CreateEvents(){
		EventoData eData = null;
		
		if(GameData.Instance.eventos != null)
			GameData.Instance.eventos.clear();
		
		eData = new EventoData(); eData.createEvento("LEADERBOARD_ID_01", "01 First Cup", "Pista01", "Scene_pista01", 0, 60, 1, 3);
		// The first event becomes the starting selection, so eventoCorrent is set before
		// SetEventData runs.
		arEventos.push(eData); idxCorrent = 0; eventoCorrent = eData;
		eData = new EventoData(); eData.createEvento("LEADERBOARD_ID_02", "02 Spring Racing", "Pista02", "Scene_pista02", 24, 120, 2, 3);
		arEventos.push(eData);
		eData = new EventoData(); eData.createEvento("LEADERBOARD_ID_03", "03 Winds Cup", "Pista02", "Scene_pista02", 52, 140, 2, 3);
		arEventos.push(eData);
		eData = new EventoData(); eData.createEvento("LEADERBOARD_ID_04", "04 Spring GrandPrix", "Pista02", "Scene_pista02", 72, 180, 3, 3);
		arEventos.push(eData);
		eData = new EventoData(); eData.createEvento("LEADERBOARD_ID_05", "05 Golden Cup", "Pista03", "Scene_pista03", 80, 200, 3, 3);
		arEventos.push(eData);
		eData = new EventoData(); eData.createEvento("LEADERBOARD_ID_06", "06 World Sand Cup", "Pista02", "Scene_pista02", 48, 240, 1, 2);
		arEventos.push(eData); idxCorrent = 0;
		eData = new EventoData(); eData.createEvento("LEADERBOARD_ID_07", "07 Turf Horse Racing", "Pista01", "Scene_pista01", 90, 300, 2, 2);
		arEventos.push(eData);
		eData = new EventoData(); eData.createEvento("LEADERBOARD_ID_08", "08 GoldenWay Turf", "Pista03", "Scene_pista03", 140, 360, 2, 2);
		arEventos.push(eData);
		eData = new EventoData(); eData.createEvento("LEADERBOARD_ID_09", "09 Santana Cup", "Pista04", "Scene_pista04", 160, 400, 3, 2);
		arEventos.push(eData);
		eData = new EventoData(); eData.createEvento("LEADERBOARD_ID_10", "10 BerkBox Cup", "Pista04", "Scene_pista04", 250, 500, 1, 2);
		arEventos.push(eData);
		eData = new EventoData(); eData.createEvento("LEADERBOARD_ID_11", "11 One Mile Racing", "Pista04", "Scene_pista04", 100, 500, 1, 1);
		arEventos.push(eData); idxCorrent = 0; 
		eData = new EventoData(); eData.createEvento("LEADERBOARD_ID_12", "12 Super Champ", "Pista05", "Scene_pista05", 180, 600, 2, 1);
		arEventos.push(eData);
		eData = new EventoData(); eData.createEvento("LEADERBOARD_ID_13", "13 Santana Derby", "Pista04", "Scene_pista04", 320, 800, 2, 1);
		arEventos.push(eData);
		eData = new EventoData(); eData.createEvento("LEADERBOARD_ID_14", "14 Paradise Racing", "Pista04", "Scene_pista04", 320, 800, 1, 1);
		arEventos.push(eData);
		eData = new EventoData(); eData.createEvento("LEADERBOARD_ID_15", "15 National World Cup", "Pista05", "Scene_pista05", 600, 1200, 3, 1);
		arEventos.push(eData);
		
		// GameData.Instance.eventos now refers to the same list object as arEventos.
		GameData.Instance.eventos = arEventos;
	}
	
	/// <summary>
	/// An out-of-range index is clamped and the method returns without reloading, so the shown
	/// event stays the same; e.g. pressing left at index 0 gives -1, which is reset to 0. Otherwise
	/// the indexed event becomes current, its background is loaded from Textures/GUI, and its
	/// record name is cleared before LoadEvent fills it.
	/// </summary>
	public void SetEventData(){
		if(idxCorrent < 0)
			idxCorrent = 0;
		else if(idxCorrent > arEventos.length - 1)
			idxCorrent = arEventos.length - 1;
		else{
			eventoCorrent = arEventos[idxCorrent] as EventoData;
			textureBG = Resources.Load("Textures/GUI/" + eventoCorrent.textureBG, typeof(Texture2D)) as Texture2D;
			eventoCorrent.nomeMelhorTempo = string.Empty;
			eventoCorrent.LoadEvent();
		}
	}
}
