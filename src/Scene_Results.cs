/*
 * Shows the post-race results screen: a table of the finishing order with times, scores and
 * prizes, then buttons that depend on GameData.Instance.fluxoEstado. OnEnable creates the
 * leaderboard manager before Start uses it, and OnDisable ends and releases it. Start sets up
 * score reporting, checks achievements and, unless GameData.Instance.isFull is set, queues an
 * interstitial ad. Each OnGUI pass recomputes playerPlace and playerTime from the arrival order,
 * so the Update scoring and the "Report Time" button read values from the latest frame. In
 * tournament mode, the OK button can switch the screen to the final tournament standings.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Scene_Results : MonoBehaviour
{
 	public GUISkin customSkin;
	public GUISkin customSkin2;
	public Texture2D textureBG;  
	
	private string msg; 
	private float playerTime = 0;
	private int timeSent = 0;
	private bool flagGUIEndTur = false;
	private Texture2D textureBGTur;

	public GUISkin customSkin24;
	public GUISkin customSkin32;
	
	//==========================   
	private bool netAndGCEnabled;
	private string MPLB_ID = "grp.rankmp";
	private long maxScore = 0;
	private bool scoreRetired = false;
	private bool scoreSent = false;
	/// <summary>
	/// -1 means the player's horse has not yet been found in the arrival order; OnGUI sets it to a
	/// 1-based place.
	/// </summary>
	private int playerPlace = -1;
	private long pts;
	private long novoScore;
	private string msgScore = string.Empty;
	public MyChartBManager mcb;
	private MyGCManager myGCManager;
	private bool playerInfoSent;
	
	//========================== 
	public virtual void  OnEnable (){
		myGCManager = new MyGCManager();
		myGCManager.Init();
	}
	
	//=================================================
	public virtual void  OnDisable (){
 		myGCManager.End();
 		myGCManager = null;
	}
	
	//========================== 
	public virtual void  Start (){
		// Update needs scoreRetired, scoreSent and a positive playerPlace all at once, so
		// resetting scoreRetired here holds back the scoring step.
		scoreRetired = false;
		
		if (myGCManager != null)
		{
			myGCManager.showBtnReportScore = false;
			
			// The report button stays hidden until the player is signed in; when not signed in,
			// authentication is only started here.
			if(!myGCManager.isSignedIn()) 
			{				
				myGCManager.GSAuthentication(true);
			}
			else
			{
				myGCManager.showBtnReportScore = true;				
			}
		}

		
		// Achievements are checked once, when the scene starts, not each frame.
		CHeckAchievements();
		
		if (!GameData.Instance.isFull)
		{
			mcb = new MyChartBManager();	
		
			// The ad is cached only if none is cached yet; the show is delayed 0.2 s so the cache
			// request comes first.
			if (!mcb.hasCachedInterstitial("horses2"))
				mcb.CacheInterstitial("horses2");
		
			Invoke("ChartBoostShowInvoked", 0.2f);		
		}
	}
	
	//========================== 
	public virtual void  ChartBoostShowInvoked (){
		if (mcb != null)
		{
			mcb.ShowInterstitial("horses2");
			// The ad is re-cached right after it is shown, so the next results screen has one
			// ready.
			mcb.CacheInterstitial("horses2");
		}

	}	
	//=================
	public virtual void  Awake (){	
		playerTime = 0;
		timeSent = 0;
		flagGUIEndTur = false;
	}	
	
	//=============================================================================
	public virtual void  Update (){
		 
		//==============================
		if (!scoreSent)
		if (scoreRetired)
		if (playerPlace > 0)
		{
			// Setting scoreSent first makes this block run at most once per scene.
			scoreSent = true;
			pts = 0; 

			//========================= 
			pts = (5 - playerPlace);
			novoScore = pts + maxScore;
		}
	}
	
	//=============================================================================
	public virtual void  OnGUI (){
		// iPad 3 is checked before retina, so a device flagged as both gets the 32 skin.
		if (GameData.Instance.isIpad3)
			GUI.skin = customSkin32;
		else
		if (GameData.Instance.isRetina)
			GUI.skin = customSkin24;
		else
			GUI.skin = customSkin;
		
		if (flagGUIEndTur == true)
		{
			GUIEndTur();
		}
		else
		{
			if (this.textureBG != null)
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), textureBG);
				
			// Screen.width/10 is integer division: a width of 1024 gives 102 * 9.8 = 999.6, not
			// 1003.5.
			float wBox = Screen.width/10 * 9.8f;
			float hBox = Screen.height/10 * 8;
			
			GUI.BeginGroup(new Rect(Screen.width/10 * 0.5f , Screen.height / 10 * 0.1f, wBox, hBox));
			 	 
			GUI.contentColor = Color.yellow;
	 
			float transparency = 0.3f;
			Color c = GUI.backgroundColor;
			c.a = transparency;
			GUI.backgroundColor = c;
			GUI.Box(new Rect(0, 0, wBox, hBox), string.Empty);
			
			// All positions inside the group are in tenths of the box size, so the layout scales
			// with the screen.
			GUI.Label(new Rect(wBox/10 * 2, hBox/10 * 0.1f, wBox/10 * 6, hBox/10 * 0.8f), GameData.Instance.eventoSel.nome + " Results");
			 
			//===============================================================				
			HorseData horse = null;
			float posY = 0.9f;
			int hPos;
			GUI.Label (new Rect(wBox/10 * 0, hBox/10 * posY, wBox/10 * 3f, hBox/10 * 0.8f),
						      " Horse ");
			
			GUI.Label (new Rect(wBox/10 * 3, hBox/10 * posY, wBox/10 * 2.4f, hBox/10 * 0.8f),
						      " Time ");
			
			if (GameData.Instance.fluxoEstado == 3)
			GUI.Label (new Rect(wBox/10 * 5.5f, hBox/10 * posY, wBox/10 * 2.4f, hBox/10 * 0.8f),
						      " Score ");
			
			GUI.Label (new Rect(wBox/10 * 7.5f, hBox/10 * posY, wBox/10 * 2.4f, hBox/10 * 0.8f),
						      " Prize ");
						      
			
			int i;					      
			// Rows start at 2 tenths of hBox and step by 0.8. Row 0 is at 2.0, row 1 at 2.8, and
			// row 7 at 7.6, near the bottom of the box at 10.
			for (i = 0; i < GameData.Instance.eventoSel.ordemChegada.length; i++)						      
			{
				horse = GameData.Instance.eventoSel.ordemChegada[i] as HorseData;
				
				// Only the player's row is green; every other row resets to white, so the color
				// does not carry over.
				if (horse.id == GameData.Instance.eventoSel.cavaloPlayer.id)
				{
					playerPlace = i + 1;
					playerTime = horse.raceSeconds;
					GUI.contentColor = Color.green;
					
					SendPlayerInfo(secondsToTime(playerTime), i+1, GameData.Instance.eventoSel.nome);
				}
				else
				{
					GUI.contentColor = Color.white;
				}
				
				hPos = i + 1;
				posY = i * 0.8f + 2;
				
				if (GameData.Instance.fluxoEstado == 2)
					GUI.Label (new Rect(wBox/10 * 0, hBox/10 * posY, wBox/10 * 3f, hBox/10 * 0.8f),
						      string.Empty + hPos + ": " + horse.nomeMP); 
				else	     
					GUI.Label (new Rect(wBox/10 * 0, hBox/10 * posY, wBox/10 * 3f, hBox/10 * 0.8f),
						      string.Empty + hPos + ": " + horse.nome) ;    
								
				
				// No time is drawn for the last horse in the arrival order.
				if (i < GameData.Instance.eventoSel.ordemChegada.length - 1)				      
					GUI.Label (new Rect(wBox/10 * 3, hBox/10 * posY, wBox/10 * 2.4f, hBox/10 * 0.8f),
							secondsToTime(horse.raceSeconds));
				
				if (GameData.Instance.fluxoEstado == 3) {
					GUI.Label (new Rect(wBox/10 * 5.5f, hBox/10 * posY, wBox/10 * 2.4f, hBox/10 * 0.8f),
							"+ " + horse.pontosRodada);
				}
				  
                    
			    GUI.Label (new Rect(wBox/10 * 7.5f, hBox/10 * posY, wBox/10 * 2.4f, hBox/10 * 0.8f),
							horse.premio.ToString("0.00"));
	                                              
			}
			
			//=============================  
			GUI.EndGroup();
			
			bool flagChampion = true;
			
			// Only mode 1 has the report, leaderboard and OK buttons; every other mode gets a
			// single centered OK.
			if (GameData.Instance.fluxoEstado == 1) 
			{
				string fase = "Report Time";
				
					
				if (myGCManager.showBtnReportScore)
				if (GUI.Button(new Rect(Screen.width/10 * 0.1f, Screen.height/10 * 8.5f, Screen.width/10 * 3f, Screen.height/10 * 1),fase))
				{
					// The time is submitted in milliseconds: 75.25 s becomes 75250.
					myGCManager.GSSubmit(GameData.Instance.eventoSel.id, playerTime * 1000);

					 
					timeSent = 1;
				}
				
				if(GUI.Button(new Rect(Screen.width/10 * 3.2f, Screen.height/10 * 8.5f, 
													Screen.width/10 * 4f, Screen.height/10 * 1),
													"Show Leaderboard")) {
						myGCManager.showLeaderboards();	
				    }
			
				
				if(GUI.Button(new Rect(Screen.width/10 * 8.4f, Screen.height/10 * 8.5f, 
								Screen.width/10 * 1.5f, Screen.height/10 * 1),
								"OK"))  
				{  
					
					audio.Play();					
				  
					Application.LoadLevel("Scene_Loading");
				} 
			}
			else
			if(GUI.Button(new Rect(Screen.width/10 * 4.5f, Screen.height/10 * 8.5f, 
								Screen.width/10 * 1.5f, Screen.height/10 * 1),
								"OK"))
			{
				audio.Play();
				
				// In tournament mode, OnOKTur may keep the player on this screen to show the final
				// standings.
				if (GameData.Instance.fluxoEstado == 3) 
				OnOKTur();
				else
				Application.LoadLevel("Scene_Loading");
			}
		}
	}
	
	
	//============================
	private void OnOKTur() {
		// After the last round (rodadaCorrente above 8), this sets the flag, and OnGUI draws
		// GUIEndTur on later frames.
		if (GameDataTorneio.GetInstance().rodadaCorrente > 8) {
			flagGUIEndTur = true;
		}
		else
	 		Application.LoadLevel("Scene_Loading");
	}
	
	//=============================  
	private void GUIEndTur () {
 		// The background loads only once, on first use; if the load fails, the standings are drawn
 		// without it.
 		if(textureBGTur == null)
		textureBGTur = Resources.Load ("Textures/GUI/tournment") as Texture2D;
	
		if(textureBGTur != null)  
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), textureBGTur);
		
		//====
   		if (GameDataTorneio.GetInstance().cavalosOrdemPos != null) {
   			float newPos = 2.6f;
   			HorseData horse;
			for (int i = 0; i < GameDataTorneio.GetInstance().cavalosOrdemPos.length; i++)						      
			{
				horse = GameDataTorneio.GetInstance().cavalosOrdemPos[i] as HorseData;
				
				if (horse.id == GameDataTorneio.GetInstance().cavaloPlayer.id)
					GUI.contentColor = Color.green;
				
				// Rows step by 0.6 tenths of screen height from 2.6, so row 0 is at 2.6 and row 10
				// at 8.6.
				float fY = newPos + i * 0.6f;				
				int n = i + 1;
				GUI.Label (new Rect(Screen.width/10 * 3.2f, Screen.height/10 * fY, Screen.width/10 * 2.7f, Screen.height/10 * 0.6f), n.ToString() + " " + horse.nome);						      
				GUI.Label (new Rect(Screen.width/10 * 6f, Screen.height/10 * fY, Screen.width/10 * 0.6f, Screen.height/10 * 0.6f), horse.pontosTorneio.ToString());
				GUI.contentColor = Color.white;
			}   			
   		}

		
		//================== 
		if (GUI.Button(new Rect(Screen.width/10 * 4.25f, Screen.height/10 * 9.1f, Screen.width/10 * 1.5f, Screen.height/10 * 0.8f), "OK"))
		{
		  	Application.LoadLevel("Scene_Farm");
		}
	}
	
	//=============================
	public virtual string secondsToTime ( float t  ){ 
		string retTime;
		
		// A zero time shows as "-".
		if (t == 0)
			retTime = "-";
		else
		{
			// For 75.25 s: minutes = 1, seconds = 15, and 75250 % 1000 = 250, so the result is
			// "01:15:250".
			int minutes = (int)Mathf.Floor(t / 60);
			int seconds = (int)Mathf.Floor (t - (minutes * 60));
			int msm = (int)(t * 1000); 
			msm = msm % 1000;
			
			retTime = minutes.ToString("00") + ":" + seconds.ToString("00") + ":" + msm.ToString("000");
		}
		
		return  retTime;
	}
	
	private void SendPlayerInfo (string aPlayerTime, int aPos, string aEvento) {
		if (playerInfoSent == true)
		 	return ;
	}
	
	private void CHeckAchievements () {
		
		// PlayerPrefs keys record each achievement already sent, so one is queued only once per
		// install, even across scenes.
		if (GameData.Instance.fluxoEstado == 1 || GameData.Instance.fluxoEstado == 3) 
		{
				if (!PlayerPrefs.HasKey("acvwin1") && GameData.Instance.userData.playerData.vitorias >= 1)
				 {		
					myGCManager.SetAchievementToSend(1);		
					PlayerPrefs.SetInt("acvwin1", 1); 
				 }
				 
				if (!PlayerPrefs.HasKey("acvwin2") && GameData.Instance.userData.playerData.vitorias >= 5)
				 {
					myGCManager.SetAchievementToSend(2);
					PlayerPrefs.SetInt("acvwin2", 2); 
				 }
				
		}
		
		if (GameData.Instance.fluxoEstado == 3) 
		{
			// The tournament achievement is given only after the last round, and only if the
			// player's horse is first in cavalosOrdemPos.
			if (GameDataTorneio.GetInstance().rodadaCorrente > 8) 
			{
				if (!PlayerPrefs.HasKey("acvtour")) 
				{
					if (GameDataTorneio.GetInstance().cavalosOrdemPos != null) 
					if (GameDataTorneio.GetInstance().cavalosOrdemPos.length > 0) 
			 		{
			 			HorseData horse = GameDataTorneio.GetInstance().cavalosOrdemPos[0] as HorseData; 
			 			
			 			if (horse.id == GameDataTorneio.GetInstance().cavaloPlayer.id)
			 			{
			 				myGCManager.SetAchievementToSend(4);
							PlayerPrefs.SetInt("acvtour", 1);
			 			}
					}
				}
			}

		}
		
		
	}
}
