/*
 * Runs the tournament entry screen. Start reloads any saved tournament and the full-version flag,
 * then OnGUI draws one of four panels, checked in order: no horse owned, not the full version, an
 * existing tournament's standings, or horse selection with a Create Tournament button. Creating,
 * leaving or finishing a tournament goes through GameDataTorneio, and changing existeTorneio
 * switches the panel on the next OnGUI pass. hd is the horse in play, taken either from the saved
 * tournament or from the player's horses via SetIdxCorrent, and Seleciona sends it into the
 * tournament's next event.
 */
using UnityEngine;
using UnityScript.Lang;

public class Scene_SelectHorseTorneio : MonoBehaviour
{
	public GUISkin customSkin;
	public GUISkin customSkin2;
	public Texture2D btnsetaR;
	public Transform horse1;
	public Transform horseMan;
	public Transform horseWoman;
	
	private string msg = string.Empty;
	private string nome;
	private Array playerHorses;
	private int idxCorrent;
	private HorseData hd;
	
	public GUISkin customSkin24;
	public GUISkin customSkin32;	
	
	private bool existeTorneio;
	private bool flagConfirm;
	
	private int genero;
	private int uniforme;
	private bool masculino = true;
	
	private Texture2D boxtexture;
	private HorseData hdWinner;
	
	public virtual void Awake()
	{
	      genero = GameData.Instance.userData.playerData.genero;
	      uniforme = GameData.Instance.userData.playerData.uniforme;
	    if ( genero == 1) {
	      horseMan.gameObject.SetActive(false);
	      horseWoman.gameObject.SetActive(true);
	      masculino = false;
	      horse1 = horseWoman;
	    }
	    else {
	      horseMan.gameObject.SetActive(true);
	      horseWoman.gameObject.SetActive(false);
	      masculino = true;
	      horse1 = horseMan;
	    }
	    
	    // The background is loaded from Resources here, and BoxTour skips drawing it if the load
	    // returns null.
	    boxtexture = (Texture2D)Resources.Load("Textures/2.0/bgbox02", typeof(Texture2D));

	    
	}
	
	public virtual void Start() {
        
	foreach (AnimationState AnimState in horse1.animation)
        {
            AnimState.speed = 1;
            horse1.animation.CrossFade("idle");
        }
        SetShader();
	  
		if ( Screen.orientation == ScreenOrientation.LandscapeRight){
	      Screen.autorotateToLandscapeLeft = false;
        }
        else if (Screen.orientation == ScreenOrientation.LandscapeLeft){
	      Screen.autorotateToLandscapeRight = false;
        }
        // Start runs before the first OnGUI, so existeTorneio is already known when OnGUI decides
        // where hd comes from.
        existeTorneio = GameDataTorneio.GetInstance().Load();
         // The full version is recognised by the presence of the GameUtil.FULLPACK key alone, not
         // by its value.
         if ( PlayerPrefs.HasKey(GameUtil.FULLPACK) )
			 GameData.GetInstance().isFull = true;
	    else
			 GameData.GetInstance().isFull = false;
			 
		if ( ! GameData.GetInstance().isFull)
		   msg = "Tournament require full version.";
	}

	public virtual void Update () {
	
	}

	public virtual void OnGUI(){
		
		if (playerHorses == null) 
	    {
    		Setup();
    		// With a saved tournament, the horse comes from the tournament instead of the player's
    		// list, and idxCorrent keeps its default of 0.
    		if( existeTorneio )
    		{
	         	hd = GameDataTorneio.GetInstance().cavaloPlayer;
	         	nome = hd.nome;
	         	SetTexture();
    		}else
    			SetIdxCorrent(0);	
	    }	

		if ( GameData.Instance.isIpad3)
		    GUI.skin = customSkin32;
		else if ( GameData.Instance.isRetina)
	        GUI.skin = customSkin24;
	    else
	        GUI.skin = customSkin;

	    // Order matters here. A negative idxCorrent, set only when the player owns no horses,
	    // takes priority over the full-version check, which takes priority over the tournament
	    // view.
	    if ( idxCorrent < 0)
	    	BoxNeedBuy();
	    else if ( ! GameData.GetInstance().isFull)
		    BoxNeedFull();
	    else if (existeTorneio)
	    {
		    BoxTour();
		    // The confirmation box is drawn after BoxTour so that it sits on top of the standings.
		    if ( flagConfirm)
		     BoxConfirmLeave();
	    }
	    else
		    BoxSelectHorse();
	}
	
    private void BoxConfirmLeave()
    {
		GUI.Box(new Rect((Screen.width/10)*3.5f, (Screen.height/10)*3.5f,(Screen.width/10)*3,(Screen.height/10)*3),string.Empty );
		GUI.Label(new Rect((Screen.width/10)*3.6f, (Screen.height/10)*3.6f,Screen.width/10*2.8f, Screen.height/10*1.6f),"Tournament will be canceled. Confirm?" );
		if (GUI.Button(new Rect((Screen.width/10)*3.6f, (Screen.height/10)*5.4f, Screen.width/10*1.2f, Screen.height/10*0.9f), "No" ))
		{
			msg = string.Empty;
		   	flagConfirm = false;
		}
		if (GUI.Button(new Rect((Screen.width/10)*5.2f, (Screen.height/10)*5.4f, Screen.width/10*1.2f, Screen.height/10*0.9f), "Yes" ))
		{
		    msg = string.Empty;
			audio.Play();
			// Deleting the tournament and clearing existeTorneio returns the screen to horse
			// selection, starting from the first horse.
			GameDataTorneio.GetInstance().DeleteCurrent();
			existeTorneio = false;
		   flagConfirm = false;
		   SetIdxCorrent(0);
		}
    }
    
    private void BoxNeedFull()
    {
		GUI.Box(new Rect((Screen.width/10)*3.5f,(Screen.height/10)*3.5f,(Screen.width/10)*3,(Screen.height/10)*3),string.Empty );
		// Shows the text Start put in msg when the full version is missing, and offers only a way
		// back to the farm.
		GUI.Label(new Rect((Screen.width/10)*3.6f, (Screen.height/10)*3.6f,Screen.width/10*2.8f, Screen.height/10*1.6f),msg );
		if (GUI.Button(new Rect((Screen.width/10)*4.25f, (Screen.height/10)*5.4f, Screen.width/10*1.5f, (Screen.height/10)*1), "Ok" ))
		{
			audio.Play();
			Application.LoadLevel("Scene_Farm");
		}	
    }
    
    private void BoxNeedBuy()
    {
		GUI.Box(new Rect((Screen.width/10)*3.5f,(Screen.height/10)*3.5f,(Screen.width/10)*3,(Screen.height/10)*3),string.Empty );
		GUI.Label(new Rect((Screen.width/10)*3.6f, (Screen.height/10)*3.6f,Screen.width/10*2.8f, Screen.height/10*1.6f),"You need to buy a horse." );
		if (GUI.Button(new Rect((Screen.width/10)*4.25f, (Screen.height/10)*5.4f, Screen.width/10*1.5f, (Screen.height/10)*1), "Ok" ))
		{
			audio.Play();
			Application.LoadLevel("Scene_Farm");
		}	
    }
    
    private void BoxSelectHorse()
    {

		var width = true;
	    
		GUI.Box(new Rect((Screen.width/10)*0.2f, (Screen.height/10)*3.5f,(Screen.width/10)*3,(Screen.height/10)*1),nome );
		GUI.Box(new Rect((Screen.width/10)*0.2f, (Screen.height/10)*4.5f,(Screen.width/10)*3,(Screen.height/10)*4),string.Empty );
		if (GUI.Button(new Rect((Screen.width/10)*0.3f, (Screen.height/10)*4.7f,Screen.width/10*2.8f,Screen.height/10*1f), btnsetaR ))
		{
			audio.Play();	
			SetIdxCorrent(idxCorrent+1);
		}
		
		if (GUI.Button(new Rect((Screen.width/10)*0.3f, (Screen.height/10)*6,Screen.width/10*2.8f,Screen.height/10*1), "Back" ))
		{
			audio.Play();
			Application.LoadLevel("Scene_Farm");
		}	
		
        // The Create Tournament button appears only when isFull equals width, which is true.
        if ( GameData.GetInstance().isFull == width ){
		    if (GUI.Button(new Rect((Screen.width/10)*0.3f, (Screen.height/10)*7.3f,Screen.width/10*2.8f,Screen.height/10*1), "Create Tournament" ))
		    {
			     audio.Play();
			     CreateNovoTorneio();
		    }
	    }

    }

    public virtual void BoxTour(){
        if ( boxtexture )
	        GUI.DrawTexture( new Rect((Screen.width/10)*0.1f, (Screen.height/10)*0.5f,(Screen.width/10)*3.8f,(Screen.height/10)*8.5f),boxtexture);
		if (GUI.Button(new Rect((Screen.width/10)*7, (Screen.height/10)*0.5f, Screen.width/10*2.5f, Screen.height/10*0.9f), "Leave Tour" ))
			flagConfirm = true;
		GUI.contentColor = Color.yellow;
		GUI.Label(new Rect((Screen.width/10)*0.4f, (Screen.height/10)*0.85f,Screen.width/10*2.4f,Screen.height/10*0.6f),"Tournament");
		GUI.Label(new Rect((Screen.width/10)*0.4f, (Screen.height/10)*1.3f,Screen.width/10*0.6f,Screen.height/10*0.6f),"Pos" );
		GUI.Label(new Rect((Screen.width/10)*3.2f, (Screen.height/10)*1.3f,Screen.width/10*0.6f,Screen.height/10*0.6f),"Pts" );
		GUI.contentColor = Color.white;

		if ( GameDataTorneio.GetInstance().cavalosOrdemPos != null)
		{
			var ylabel = 1.9f;
			// Rows follow the order of cavalosOrdemPos, so each position is the index plus one.
			// Each row sits 0.6 tenths of the screen height below the last; the third row (i = 2)
			// is at 1.9 + 1.2 = 3.1 tenths. The player's horse is matched by id and drawn green,
			// and the colour is reset to white after every row.
			for( var i=0; i< GameDataTorneio.GetInstance().cavalosOrdemPos.length; i++)
			{
				var hd = GameDataTorneio.GetInstance().cavalosOrdemPos[i] as HorseData;
				if ( hd.id == GameDataTorneio.GetInstance().cavaloPlayer.id)
				  GUI.contentColor = Color.green;
				  
				var y = ylabel+(i*0.6f);
				var pos = i+1;
				GUI.Label(new Rect((Screen.width/10)*0.4f, (Screen.height/10)*y,Screen.width/10*2.7f,Screen.height/10*0.6f),pos+" "+ hd.nome );
				GUI.Label(new Rect((Screen.width/10)*3.2f, (Screen.height/10)*y,Screen.width/10*0.6f,Screen.height/10*0.6f),hd.pontosTorneio.ToString() );
				GUI.contentColor = Color.white;
			}
		}

		
		if (GUI.Button(new Rect((Screen.width/10)*0.35f, (Screen.height/10)*7.5f, Screen.width/10*1.2f, Screen.height/10*0.9f), "Back" ))
		{
			audio.Play();
			Application.LoadLevel("Scene_Farm");
		}	
		
		// Rounds below 9 can still be played; from 9 on, the winner line and Create New replace
		// Play Round.
		if ( GameDataTorneio.GetInstance().rodadaCorrente < 9)
		{
		GUI.contentColor = Color.yellow;
		GUI.Label(new Rect((Screen.width/10)*0.3f, (Screen.height/10)*6.9f,Screen.width/10*2.6f, Screen.height/10*0.6f),"Current Round: "+GameDataTorneio.GetInstance().rodadaCorrente +"/8" );
		GUI.contentColor = Color.white;
		if ( GUI.Button(new Rect((Screen.width/10)*1.6f, (Screen.height/10)*7.5f, Screen.width/10*2f, Screen.height/10*0.9f), "Play Round" ))
		{
			audio.Play();
			Seleciona();
		}
		}else {
		  GUI.contentColor = Color.yellow;
		  // The winner is requested on each pass until a non-null one comes back, then cached in
		  // hdWinner for later frames.
		  if ( hdWinner == null)
		  	hdWinner = GameDataTorneio.GetInstance().GetWinner();
		  if ( hdWinner != null)
			GUI.Label(new Rect((Screen.width/10)*0.3f, (Screen.height/10)*6.9f,Screen.width/10*2.4f, Screen.height/10*0.6f),"Winner: "+hdWinner.nome );
		  GUI.contentColor = Color.white;
		  if ( GUI.Button(new Rect((Screen.width/10)*1.6f, (Screen.height/10)*7.5f, Screen.width/10*2f, Screen.height/10*0.9f), "Create New" ))
		  {
				audio.Play();
				 msg = string.Empty;
				audio.Play();
				// This is the same reset as confirming Leave Tour: the saved tournament is deleted
				// and selection restarts at the first horse.
				GameDataTorneio.GetInstance().DeleteCurrent();
				existeTorneio = false;
			   flagConfirm = false;
			   SetIdxCorrent(0);
		  }
		}
    }
    
    public virtual void Setup()
    {
		playerHorses = GameData.Instance.userData.playerData.GetHorses();
	}
	
	public virtual void SetIdxCorrent(int aIdx)
	{
	    // With no horses, idxCorrent becomes -1 and the rider model is hidden; the -1 makes OnGUI
	    // show BoxNeedBuy.
	    if (playerHorses.length < 1)
	    {
		    idxCorrent = -1;
		    horse1.gameObject.SetActive(false);
	    }
	    else	    
	    {
	    
            // The index wraps to 0 past the last horse, so index 4 with 4 horses becomes 0.
            idxCorrent = ((aIdx>playerHorses.length-1)?0:aIdx);
            hd = playerHorses[idxCorrent] as HorseData;
            nome = hd.nome;
            SetTexture();
	   }
	}
    
    public virtual void Seleciona()
    {
	    if ( hd == null )
	       return;
	   // Only fluxoEstado 3 acts. The next event comes from the tournament, and its cena field
	   // names the level to load.
	   if ( GameData.Instance.fluxoEstado == 3)
	   {
	   	   var ged = GameDataTorneio.GetInstance();
		   GameData.Instance.eventoSel = ged.GetNextEvento();
		   
	       GameData.Instance.eventoSel.cavaloPlayer = hd;
	       // posicao on the chosen horse is reset to -1 before the event starts.
	       GameData.Instance.eventoSel.cavaloPlayer.posicao = -1;
           GameData.Instance.eventoSel.uniformes = new Array();
           // Every uniform from 1 to 8 except the player's goes to the event, seven entries in
           // all.
           for (var i=1; i < 9; i++)
	       	if ( i != GameData.Instance.userData.playerData.uniforme)
	              GameData.Instance.eventoSel.uniformes.push(i);
	       Application.LoadLevel(GameData.Instance.eventoSel.cena);
 	   }
    }        
    
    public virtual void CreateNovoTorneio()
	{
	   // existeTorneio takes the result of Save, so the standings panel appears only if saving
	   // reports success.
	   GameDataTorneio.GetInstance().CreateNovo(hd, 8);
	   existeTorneio = GameDataTorneio.GetInstance().Save();
	}
	
    public virtual void SetShader()
    {
        var usa = 1;
        if ( PlayerPrefs.HasKey("usashader"))
             usa = PlayerPrefs.GetInt("usashader");
        if (usa ==0)
        {
            // Applies only when the usashader preference is 0 (it defaults to 1). The first child
            // found out of Cylinder_001 and horseHP gets the Self-Illumin/Diffuse shader, and so
            // does its second material if it has one.
            var horseModel = horse1.FindChild("Cylinder_001");
            if ( horseModel == null )  horseModel = horse1.FindChild("horseHP");
            if ( horseModel == null) return;
            horseModel.renderer.material.shader = Shader.Find ("Self-Illumin/Diffuse");
            if ( horseModel.renderer.materials.Length > 1 )
             horseModel.renderer.materials[1].shader = Shader.Find ("Self-Illumin/Diffuse");
	    }
       
    }
    
    private void SetTexture()
    {
        // Retextures horse1 from hd's texture ids and dresses the jockey in the player's uniform
        // for the chosen gender, so hd must be set before this is called.
        GameUtil.SetTexturesToHorses2(horse1, hd.textureMainId, hd.textureDetId, hd.textureCrinaId);
        GameUtil.SetTextureToJokey(horse1, uniforme, masculino);
	}
}
