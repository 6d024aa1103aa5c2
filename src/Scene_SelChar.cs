/*
 * Runs the profile screen: it shows the player's stats and lets them pick the jockey's gender,
 * uniform, control mode and shader setting. Awake copies the saved player data into local fields
 * and finds the two jockey models. The buttons in OnGUI change only those copies and the visible
 * model, and the "ok" button writes them back and saves only if something changed. When otherApps
 * is set, OnGUI draws a full-screen panel that opens store links on touch instead.
 */
using System;
using UnityEngine;
 

[System.Serializable]
public class Scene_SelChar : MonoBehaviour
{


	public GUIStyle guibtn; 
	public GUISkin customSkin;
	public Texture2D someTexture;
	public Texture2D btndel;
	public Texture2D btnmais;
	public Texture2D btnsetaL;
	public Texture2D btnsetaR;
	public Texture2D uniform;

	
	private int money;

	private int vitorias;
	private int corridas;
	private int uniforme;
	private int genero;
	private int numCavalos;
	private int usaAcc;
	private String btnControlLabel;
	private int usaShader = 1;
	private String btnShaderlLabel;
	
	//=====================
	private bool otherApps;
	private Texture2D textureOtherBg;
	private Rect rectJump;
	private Rect rectHover; 
	private Rect rectTiger;
	//========================== 
	
	public GUISkin customSkin24;
	public GUISkin customSkin32;
	
 
 	public Texture2D headtexture;
 	public Texture2D boxtexture;
 	
 	public GameObject male;
	public GameObject female;
	 	
	//====================================== 
	public virtual void Awake () {		
		// Both models must exist in the scene; Awake uses them right away without a null check.
		male = GameObject.Find("jokeyS_man_Hp");
		female =  GameObject.Find("jokeyS_woman_Hp");
		male.gameObject.SetActive(true);
		female.gameObject.SetActive(false);
		
		usaAcc = 0;
		money = (int)GameData.Instance.userData.playerData.cash;
		corridas = GameData.Instance.userData.playerData.corridas;
		vitorias = GameData.Instance.userData.playerData.vitorias;
		uniforme = GameData.Instance.userData.playerData.uniforme;
		genero = GameData.Instance.userData.playerData.genero;
		
		if (genero == 1)
		{
			male.gameObject.SetActive(false);
			female.gameObject.SetActive(true);
		}
		numCavalos = GameData.Instance.userData.playerData.GetNumHorses();
		usaAcc = GameData.Instance.userData.playerData.usaAcceleromter;
		
		// The labels and texture must be set after the saved values are copied, because they read
		// those fields.
		SetBtnControlLabel();
		SetTexture();
		
		// When the preference was never saved, usaShader keeps its default of 1 (on).
		if (PlayerPrefs.HasKey("usashader") == true)
			usaShader = PlayerPrefs.GetInt("usashader");
		
		SetBtnShaderLabel();
		
		// These rects are in GUI coordinates, top-left origin, and are used to hit-test touches on
		// the other-apps panel.
		rectJump = new Rect (Screen.width/10*5.1f, Screen.height/10*1.8f, Screen.width/10*5, Screen.height/10*3.1f);
		rectTiger = new Rect (Screen.width/10*0.05f, Screen.height/10*5.1f, Screen.width/10*5, Screen.height/10*3.1f);
		rectHover = new Rect (Screen.width/10*5.1f, Screen.height/10*5.1f, Screen.width/10*5, Screen.height/10*3.1f);
	}
 
	//====================================== 
	public virtual void OnGUI () {
	
		// The other-apps panel replaces the whole profile screen while it is open.
		if (otherApps == true)
			GUIOtherApps();
		else
		{
			if (GameData.Instance.isIpad3)
				GUI.skin = customSkin32;
			else
			if (GameData.Instance.isRetina)
					GUI.skin = customSkin24;
			else
					GUI.skin = customSkin;
	  
		       GUI.DrawTexture(new Rect(Screen.width * 0.05f, Screen.height * 0.01f,
		        		    Screen.width * 0.9f, Screen.height *0.08f), headtexture);
		       
		        GUI.DrawTexture(new Rect(Screen.width * 0.05f, Screen.height * 0.12f,
		        		    Screen.width * 0.3398f, Screen.height *0.726f), boxtexture);
		    // The color is saved and restored so only the "Profile" label is black.
		    var oldColor = GUI.color;
		    GUI.color = Color.black;
		        GUI.Label(new Rect(Screen.width/10 * 4.7f, Screen.height/10 * 0.1f,
		        		    Screen.width/10 * 2f, Screen.height/10 * 0.8f), "Profile");    
		   GUI.color = oldColor;
		       
	    	// This arrow is drawn in screen coordinates, outside the group below, 180 pixels from
	    	// the right edge.
	    	if(GUI.Button(new Rect(Screen.width - 180, 
	    			Screen.height *0.4f, Screen.width*0.06f, Screen.height*0.08f), 
	    			btnsetaR)) 
	    	{
	    		audio.Play();
	    		uniforme++;
	    		
	    		// The uniform cycles through 1 to 8: pressing at 8 makes it 9, which wraps to 1.
	    		if (uniforme > 8)
	    			uniforme = 1;
	    			
	    		SetTexture();
	    	}
	    			
			GUI.BeginGroup (new Rect (Screen.width * 0.09f,
								  Screen.height * 0.16f,
							 Screen.width*0.31f , Screen.height*0.74f)); 
	    		
			GUI.Box(new Rect(Screen.width/10 * 0,
						Screen.height/10 * 0, Screen.width/10 * 2.6f,
						Screen.height/10 * 0.7f),    
						"Cash: $" + money );
			 
			GUI.Box(new Rect(Screen.width/10 * 0,
						Screen.height/10 * 0.8f, Screen.width/10 * 2.6f,
						Screen.height/10 * 0.7f),    
						"Horses: " + numCavalos );
			
			GUI.Box(new Rect(Screen.width/10 * 0,
						Screen.height/10 * 1.6f, Screen.width/10 * 2.6f,
						Screen.height/10 * 0.7f),    
						"Races Held: " + corridas );
			 
			GUI.Box(new Rect(Screen.width/10 * 0,
						Screen.height/10 * 2.4f, Screen.width/10 * 2.6f,
						Screen.height/10 * 0.7f),    
						"Races won: " + vitorias);
			 
			 
			 // Gender is changed only locally here; it is stored in playerData only when "ok" is
			 // pressed.
			 if(GUI.Button(new Rect(Screen.width/10 * 0,
			 			Screen.height/10 * 4 , Screen.width/10 * 1.3f, Screen.height/10 * 0.7f),
			 			"Male"))
			 {
			 	male.gameObject.SetActive(true);
				female.gameObject.SetActive(false);
				genero = 0;
				SetTexture();
			 }
			 
			 if(GUI.Button(new Rect(Screen.width/10 * 1.3f,
			 			Screen.height/10 * 4
			 			  , Screen.width/10 * 1.3f, Screen.height/10 * 0.7f),
			 			"Female"))
			 {
			 	male.gameObject.SetActive(false);
				female.gameObject.SetActive(true);
				
				genero = 1;
				
				SetTexture();
			 }
			 
			 
			 if(GUI.Button(new Rect(Screen.width/10 * 0,
			 			Screen.height/10 * 5.3f
			 			  , Screen.width/10 * 2.6f, Screen.height/10 * 0.7f),
			 			"ok"))
			 { 
			 	 
			 	// Saving happens only if the uniform, control mode or gender differ from the
			 	// stored values.
			 	if (uniforme != GameData.Instance.userData.playerData.uniforme ||
			 			usaAcc	    != GameData.Instance.userData.playerData.usaAcceleromter ||
			 			genero	    != GameData.Instance.userData.playerData.genero) 
			 	{
			 		GameData.Instance.userData.playerData.uniforme = uniforme;
					GameData.Instance.userData.playerData.genero = genero;
					GameData.Instance.userData.playerData.usaAcceleromter = usaAcc;
					GameData.Instance.SaveData();
				}
				
				// The shader preference is saved and applied every time, changed or not.
				PlayerPrefs.SetInt("usashader", usaShader);
				
				SetShader();
				
				audio.Play();
				Application.LoadLevel("Scene_Loading");
			 }
	
			GUI.EndGroup ();
		}
	 
	}
	
	//=====================================================
	public virtual void GUIOtherApps() {
		if(textureOtherBg == null)
			textureOtherBg = Resources.Load ("Textures/GUI/Apps", typeof(Texture2D)) as Texture2D;
	
		// If the background fails to load, nothing is drawn, not even the Ok button, so the panel
		// cannot be closed from here.
		if(textureOtherBg == null) return; 
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), textureOtherBg);	  

		if (GUI.Button(new Rect(Screen.width/10 * 3.6f, Screen.height/10 * 8.5f, 
								Screen.width/10 * 2.8f, Screen.height/10 * 1),
								"Ok", guibtn)) 
								otherApps = false;
		

		//==========================4==========
		if (Input.multiTouchEnabled == false)
		{ 
			Vector2 posJogo;
			
			// Touch positions have a bottom-left origin, so y is flipped before testing the
			// top-left rects.
			foreach (Touch t in Input.touches)
			{ 
				posJogo = new Vector2(t.position.x, Screen.height - t.position.y);
				
				if (rectJump.Contains(posJogo))
				{
					Application.OpenURL("http://itunes.apple.com/app/Jumping-Horses-Champions/id551407760&mt8");
					
					// Breaking after the first hit opens at most one link per frame.
					break;
				} 
				else
				if (rectHover.Contains(posJogo))
				{
					Application.OpenURL("http://itunes.apple.com/app/Hoverbikes/id497178528&mt8");
					
					break;
				} 
				else
				if (rectTiger.Contains(posJogo))
				{
					Application.OpenURL("http://itunes.apple.com/app/Samurai-Tiger/id530121558&mt8");
					
					break;
				} 

			}
		}
	}
	
	//================================ 
	public virtual void SetTextureOld () {
  
  		string skyTxt = "Jky_S" + uniforme;
 		
 		Texture2D checktxt = Resources.Load("Textures/GUI/" + skyTxt,
				typeof(Texture2D)) as Texture2D;
				
 		uniform = checktxt;
	}
		
	//=========================
	public virtual void SetTexture () {
		// For uniform 3 this gives "Jk03", or "Jk03W" from the girl folder for the female model.
		string skyTxt = "Jk0" + uniforme; 
		Texture2D tx = null;
		Transform gender = null;
		 
		if (genero == 1)
		{
	 		 skyTxt = skyTxt + "W";	 
	 		 tx =  (Texture2D)Resources.Load("Textures/Jokeys/Jkys2/girl/" + skyTxt, typeof(Texture2D));
	 		 gender = female.transform.FindChild("jokey");
		}
		else
		{			 
			tx =  (Texture2D)Resources.Load("Textures/Jokeys/Jkys2/boy/" + skyTxt, typeof(Texture2D));
	 		 gender = male.transform.FindChild("jokey");
		}
		
		// The texture goes on the "jokey" child of the chosen model; if that child is missing,
		// nothing changes.
		if (gender == null) return ;
		
 		// A missing texture asset leaves the model's current texture in place.
 		if (tx)
 			gender.renderer.material.mainTexture = tx;
	}
	
	//===============
	public virtual void SetBtnControlLabel ()
	{
		btnControlLabel = "Tilt";
		// Any nonzero usaAcc reads as "Tilt".
		if (usaAcc == 0)
			btnControlLabel = "Buttons";
	}
	
	//============
	public virtual void SetBtnShaderLabel()
	{
		btnShaderlLabel = "On";
		
		if (usaShader == 0)
			btnShaderlLabel = "Off";
	}
	
	//=====================================
	public virtual void SetShader()
	{
		
		GameObject go;
		
		go = GameObject.Find("CubeCheval");
		
		// Only 1 selects the rim-light shader; any other value uses the transparent diffuse one,
		// and nothing happens if "CubeCheval" is not in the scene.
		if (usaShader == 1)
		{		
			if (go != null)
				go.renderer.material.shader = Shader.Find ("Rim Light");
		}
		else
		{
			if (go != null)
				go.renderer.material.shader = Shader.Find ("Transparent/Diffuse");
		}
	}
}
