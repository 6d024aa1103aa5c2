/*
 * Runs the horse-selection screen. On wake it shows the jockey model that matches the player's
 * gender, and on the first OnGUI call it loads the player's horses and shows the first one. The
 * arrow button cycles through the horses, retexturing the shown model for each HorseData. Select
 * hands the chosen horse to a scene picked by GameData.Instance.fluxoEstado. SetIdxCorrent fills
 * hd, nome and msg, and OnGUI and Seleciona read them.
 */
using UnityEngine;
using UnityScript.Lang;

public class Scene_SelectHorse : MonoBehaviour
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
	
	
	private int genero;
	private int uniforme;
	private bool masculino = true;
	
	public virtual void Awake()
	{
	    // A genero of 1 selects the woman model and any other value selects the man model. horse1
	    // is pointed at whichever model is active, so later texture and shader calls reach the
	    // visible one.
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
	    
	}
	
	public virtual void Start() {
          
       foreach (AnimationState AnimState in horse1.animation)
        {
            AnimState.speed = 1;
            horse1.animation.CrossFade("idle");
        }
        SetShader();
        
        // Autorotation to the opposite landscape side is turned off, so the screen stays on the
        // side it started in.
        if ( Screen.orientation == ScreenOrientation.LandscapeRight){
	      Screen.autorotateToLandscapeLeft = false;
        }
        else if (Screen.orientation == ScreenOrientation.LandscapeLeft){
	      Screen.autorotateToLandscapeRight = false;
        }
	}
	
	public virtual void Update () {
	
	}
	
	public Texture2D headtexture;
    public Texture2D boxtexture;
	
	public virtual void OnGUI()
	{     
	    GUI.DrawTexture( new Rect(Screen.width*0.05f, Screen.height*0.01f, Screen.width*0.9f, Screen.height*0.08f), headtexture);
        GUI.DrawTexture( new Rect(Screen.width*0.05f, Screen.height*0.12f, Screen.width*0.3398f, Screen.height*0.726f), boxtexture);
        
        // Setup runs lazily on the first OnGUI pass; once playerHorses is set, later passes skip
        // it.
        if (playerHorses == null) 
	    {
    		Setup();
	        SetIdxCorrent(0);	
	    }	
		if ( GameData.Instance.isIpad3)
		    GUI.skin = customSkin32;
		else if ( GameData.Instance.isRetina)
	        GUI.skin = customSkin24;
	    else
	        GUI.skin = customSkin;
	    var cor = GUI.color;
		GUI.color = Color.black;
	    // Screen.width/10 is integer division done before the float multiply, so a width of 1024
	    // gives 102 * 4.5 = 459 pixels.
	    GUI.Label(new Rect((Screen.width/10)*4.5f, (Screen.height/10)*0.1f,Screen.width/10*2f,Screen.height/10*0.8f),"Select Horse");
		GUI.color = cor;
		GUI.Label(new Rect((Screen.width/10)*0.6f, (Screen.height/10)*8.6f,Screen.width/10*8.5f,(Screen.height/10)*1.2f),msg );
		GUI.Box(new Rect((Screen.width/10)*0.8f, (Screen.height/10)*3.5f,Screen.width/10*2.8f,(Screen.height/10)*0.8f),nome );
		if (GUI.Button(new Rect((Screen.width/10)*0.8f, (Screen.height/10)*4.5f,Screen.width/10*2.8f,(Screen.height/10)*0.8f), btnsetaR ))
		{
			audio.Play();	
			SetIdxCorrent(idxCorrent+1);
		}	
		
		if (GUI.Button(new Rect((Screen.width/10)*0.8f, (Screen.height/10)*7.3f,Screen.width/10*2.8f,(Screen.height/10)*0.8f), "Select" ))
		{
			audio.Play();
			Seleciona();
		}		
		if (GUI.Button(new Rect((Screen.width/10)*0.8f, (Screen.height/10)*6.3f,Screen.width/10*2.8f,(Screen.height/10)*0.8f), "Cancel" ))
		{
			audio.Play();
			Application.LoadLevel("Scene_Farm");
		}	

    }
    
    public virtual void Setup()
    {
		playerHorses = GameData.Instance.userData.playerData.GetHorses();
	}
	
	public virtual void SetIdxCorrent(int aIdx)
	{
	    // With no horses, idxCorrent becomes -1 and hd is not set, so Select does nothing.
	    if (playerHorses.length < 1)
	    {
		    idxCorrent = -1;
		    msg = "you need to buy a horse";
	    }
	    else	    
	    {
	    
            // The index wraps to 0 past the end. With 3 horses, pressing the arrow at index 2
            // passes 3, which is above 2, so the index becomes 0.
            idxCorrent = ((aIdx>playerHorses.length-1)?0:aIdx);
            hd = playerHorses[idxCorrent] as HorseData;
            nome = hd.nome;
            GameUtil.SetTexturesToHorses2(horse1, hd.textureMainId, hd.textureDetId, hd.textureCrinaId);
            GameUtil.SetTextureToJokey(horse1, uniforme,masculino);
            
            // calcula se pode incrementar atributos
            if ( GameData.Instance.fluxoEstado == 0 )
            {
            	// msg gets the hint only when the horse's attribute total is below
            	// GameUtil.GetMaxAtt, and is cleared otherwise. Outside fluxoEstado 0, msg keeps
            	// its previous value.
            	var tot = GameUtil.GetMaxAtt(hd);
           		var atual = GameUtil.GetAttTotal(hd);
           		if ( atual < tot ) 
           		    msg = "This horse can get attribute pts. in training";
           		else
           			msg = string.Empty;
            }
	   }
	}
    
    public virtual void Seleciona()
    {
	    // Nothing happens until SetIdxCorrent has picked a horse.
	    if ( hd == null )
	       return;
	       
	   if ( GameData.Instance.fluxoEstado == 0)
	   {
	       GameData.Instance.eventoSel = new EventoData();
	       GameData.Instance.eventoSel.createTreino(hd);
           GameData.Instance.eventoSel.uniformes = new Array();
           // Every uniform from 1 to 8 except the player's is collected; for uniform 3 the list is
           // 1, 2, 4, 5, 6, 7, 8.
           for (var i=1; i < 9; i++)
	       	if ( i != GameData.Instance.userData.playerData.uniforme)
	              GameData.Instance.eventoSel.uniformes.push(i);
  	       Application.LoadLevel("Scene_Training");
 	   }
 	   else if ( GameData.Instance.fluxoEstado == 1)
 	   {
	       // In flow 1 the existing eventoSel is reused rather than created, so it must already be
	       // set when this screen opens.
	       GameData.Instance.eventoSel.cavaloPlayer = hd;
	       GameData.Instance.eventoSel.cavaloPlayer.posicao = -1;
           GameData.Instance.eventoSel.uniformes = new Array();
           for (var i=1; i < 9; i++)
	       	if ( i != GameData.Instance.userData.playerData.uniforme)
	              GameData.Instance.eventoSel.uniformes.push(i);
	              
	       Application.LoadLevel("Scene_LoadingRace");
 	   }
 	   else if ( GameData.Instance.fluxoEstado == 2)
 	   {
	   		GameData.Instance.eventoSel = new EventoData();
	   	    GameData.Instance.eventoSel.createMultiPlayer(hd);
	   	    GameNetwork.GetInstance().cavaloPlayer = hd;
  	       Application.LoadLevel("Scene_pista01");
 	   }
    }        
    
    public virtual void SetShader()
    {
        var usa = 1;
        // The value defaults to 1 when the preference is absent, and only 0 switches the model to
        // the Self-Illumin/Diffuse shader.
        if ( PlayerPrefs.HasKey("usashader"))
             usa = PlayerPrefs.GetInt("usashader");
        if (usa ==0)
        {
            // Tries the child Cylinder_001, then horseHP, and returns quietly if neither exists.
            // The second material is changed only when the renderer has more than one.
            var horseModel = horse1.FindChild("Cylinder_001");
            if ( horseModel == null )  horseModel = horse1.FindChild("horseHP");
            if ( horseModel == null) return;
            horseModel.renderer.material.shader = Shader.Find ("Self-Illumin/Diffuse");
            if ( horseModel.renderer.materials.Length > 1 )
             horseModel.renderer.materials[1].shader = Shader.Find ("Self-Illumin/Diffuse");
	    }
       
    }
    
    
}
