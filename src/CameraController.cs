/*
 * Drives a menu camera along two iTween paths and draws the main menu's immediate-mode GUI. Start
 * reads PlayerPrefs for the full-version and music state, sets up the MyGCManager and, only when
 * the full version is absent, the MyChartBManager; OnDisable takes them down again. Each OnGUI
 * pass places the camera at the fraction `percentage` along movePath, turns it toward the matching
 * point on lookPath, and draws the header, the three tab buttons and whichever submenu flags are
 * set. A tab click calls SlideTo, which tweens `percentage` over two seconds, and iTween writes it
 * back through SlidePercentage, so the camera glides on the next GUI passes.
 */
using UnityEngine;

[System.Serializable]
public class CameraController : MonoBehaviour {
	
	/// <summary>
	/// Points of the camera's route; `percentage` 0 is its first point and 1 its last.
	/// </summary>
	public Transform[] movePath;
	public Transform[] lookPath;
	public Transform lookTarget;
	public float percentage;
	/// <summary>
	/// Tab stops as path fractions: home at the start, stables at 0.3, training at the end.
	/// </summary>
	private float homePosition=0.0f;
	private float stablePosition = 0.3f;
	private float trainingPosition = 1f;
	public Font font;
	private GUIStyle style = new GUIStyle();
	
	public bool ShowMenu01 = true;
	public bool ShowMenu02 = false;
	public bool ShowMenu03 = false;
	
	
	public GUIStyle Bt_home_Style;
	public GUIStyle Bt_stable_Style;
	public GUIStyle Bt_training_Style;
	public GUIStyle Bt_FB_Style;
	public GUIStyle Bt_GC_Style;
	
	public GUISkin customSkin;
	public GUISkin customSkin24;
	public GUISkin customSkin32;
	public Texture2D headtexture;
	public Texture2D boxtexture;
	
	private GUISkin Skin;
	/// <summary>
	/// Holds the GUI color from the start of the pass so submenus can restore it after drawing
	/// black titles.
	/// </summary>
	private Color cor;
	
	private bool tocaMusica = true;
	private string msgInvite = "";
	private bool inviteListenerFlag = false;
	private bool pederev = true;
	
	private bool submenuLeader = false;
	
	private MyGCManager myGCManager;
	
	private bool flagUnlockAchiev;
	
	public MyChartBManager mcb;
	
	public virtual void Start ()
	{
		style.font = font;
		
		//IN-APP INIT
		if (PlayerPrefs.HasKey(GameUtil.FULLPACK)) GameData.GetInstance().isFull = true;
		else GameData.GetInstance().isFull = false;
		
		// Starts or stops the GameMusic object's audio to match the saved setting before the first
		// GUI pass.
		MusicCheck();
		
		msgInvite = "";
		
		pederev = PlayerPrefs.HasKey("pederev");
		
		myGCManager = new MyGCManager();
		myGCManager.Init();
		
		
		if (GameData.Instance.isFull == false) {
			// The ad manager is only created here and only in the lite version, so later code
			// checks mcb for null.
			mcb = new MyChartBManager();
			mcb.AddListeners();
		}
	}
	
	public virtual void OnDisable(){
		myGCManager.End();
		myGCManager = null;
		if (mcb != null) mcb.RemoveListeners();
	}
	
	private void MusicCheck() {
		GameObject gameMusicObj = GameObject.Find("GameMusic");
		// When no GameMusic object is found, tocaMusica keeps its earlier value and nothing plays
		// or stops.
		if (gameMusicObj) {
			tocaMusica = true;
			if(PlayerPrefs.HasKey("musicoff")){
	           int musicoff = PlayerPrefs.GetInt("musicoff");
				// Only a stored value of exactly 1 means music off; 0 or any other value lets it
				// play.
				if (musicoff == 1) {
	                tocaMusica = false;
					if (gameMusicObj.audio.isPlaying == true) gameMusicObj.audio.Stop();
				}
	           }
			if (tocaMusica == true) {
				if (gameMusicObj.audio.isPlaying == false) gameMusicObj.audio.Play();
			}
		}
	}
	
	
	public virtual void OnGUI ()
	{
		// The skin is chosen again on every pass, with isIpad3 checked ahead of isRetina.
		if (GameData.Instance.isIpad3) Skin = customSkin32;
		else if (GameData.Instance.isRetina) Skin = customSkin24;
		else Skin = customSkin;
	
	    // The camera is put straight onto the path here each pass, so `percentage` alone decides
	    // where it is.
	    iTween.PutOnPath(this.gameObject, movePath, percentage);
	    iTween.PutOnPath(lookTarget, lookPath, percentage);
	
	    // The view aims at the lookPath point for the same fraction, so position and aim move
	    // together.
	    transform.LookAt(iTween.PointOnPath(lookPath, percentage));
		
	    // Rects are fractions of the screen; on 1024x768 this header is 921.6 by 61.44 pixels,
	    // starting at (51.2, 7.68).
	    GUI.DrawTexture(new Rect(Screen.width*0.05f, Screen.height*0.01f, Screen.width*0.9f, Screen.height*0.08f), headtexture);
		GUI.skin = Skin;
		cor = GUI.color;
		
		string txt_MusicBt = "Music On";
		if (tocaMusica == false) txt_MusicBt = "Music Off";
		GUI.skin = Skin;
		if (GameData.GetInstance().isFull == true)
			GUI.Label(new Rect(Screen.width*0.10f, Screen.height*0.015f, Screen.width*0.19f, Screen.height*0.07f), "Full Version");
		if (GUI.Button(new Rect(Screen.width*0.85f, Screen.height*0.015f, Screen.width*0.09f, Screen.height*0.07f), "Quit"))
        {
		    Application.Quit();
        }
		if (GUI.Button(new Rect(Screen.width*0.70f, Screen.height*0.015f, Screen.width*0.14f, Screen.height*0.07f), txt_MusicBt)) {
			// Saves the opposite of the current state, then MusicCheck reads it back and starts or
			// stops the audio to match.
			if (tocaMusica== true) PlayerPrefs.SetInt("musicoff",1);
			else PlayerPrefs.SetInt("musicoff",0);
			MusicCheck();
		}
		
		if (GUI.Button(new Rect(Screen.width*0.085f, Screen.height*0.12f, Screen.width*0.2412f, Screen.height*0.087f), "", Bt_home_Style))
        {
            SlideTo(homePosition);
			ShowMenu01 = true;
			ShowMenu02 = false;
			ShowMenu03 = false;
			
			// Leaving for the home tab also closes the leaderboard submenu, so home opens on its
			// main list.
			submenuLeader = false;
        }
		
		if (GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.12f, Screen.width*0.2412f, Screen.height*0.087f), "", Bt_stable_Style))
        {
		    SlideTo(stablePosition);
		    ShowMenu01 = false;
			ShowMenu02 = true;
			ShowMenu03 = false;
        }
		 
		if (GUI.Button(new Rect(Screen.width*0.65f, Screen.height*0.12f, Screen.width*0.2412f, Screen.height*0.087f), "", Bt_training_Style))
        {
			SlideTo(trainingPosition);
		    ShowMenu01 = false;
			ShowMenu02 = false;
			ShowMenu03 = true;
        }
		// The flags are public and checked one by one, so every flag that is true draws its menu
		// in the same pass.
		if (ShowMenu01) menuhome();
		if (ShowMenu02) menustable();
		if (ShowMenu03) menutrainig();
		
		//Apenas versão Lite
		if (GameData.Instance.isFull == false) {
			// These buttons appear only while the full version is absent.
			if (GUI.Button(new Rect(Screen.width*0.62f, Screen.height*0.81f, Screen.width*0.14f, Screen.height*0.09f), "More Apps")) {
				if (mcb != null) {
					mcb.ShowMoreApps();
					mcb.CacheMoreApps();
				}
			}
			if (GUI.Button(new Rect(Screen.width*0.78f, Screen.height*0.81f, Screen.width*0.14f, Screen.height*0.09f), "3rd party apps")) {
				// An interstitial is shown only once one is cached, then another is requested for
				// the next click.
				if (mcb != null) if (mcb.hasCachedInterstitial("horses2")) {
					mcb.msg = "Try show";
					mcb.ShowInterstitial("horses2");
					mcb.CacheInterstitial("horses2");
						mcb.msg = "After show 3";
				}
			}
		}
		
	}
	
	/// <summary>
	/// Editor-only drawing: movePath in magenta, lookPath in cyan, and a black line from the camera
	/// to lookTarget.
	/// </summary>
	public virtual void OnDrawGizmos () {
	    iTween.DrawPath(movePath, Color.magenta);
	    iTween.DrawPath(lookPath, Color.cyan);
	
	    Gizmos.color = Color.black;
	    Gizmos.DrawLine(transform.position, lookTarget.position);
	}
	
	public virtual void SlideTo(float position)
	{
	    // Stopping the tweens on this object first keeps two slides from feeding SlidePercentage
	    // at once; the new slide starts from wherever `percentage` is now.
	    iTween.Stop(this.gameObject);
	    // easeInOutCubic is symmetric, so on a slide from 0 to 0.3, one second in gives 0.15.
	    iTween.ValueTo(this.gameObject, iTween.Hash(
	                                    "from", percentage,
	                                    "to", position,
	                                    "time", 2,
	                                    "easetype", iTween.EaseType.easeInOutCubic,
	                                    "onupdate", "SlidePercentage"
	                                ));
	}
	
	/// <summary>
	/// iTween finds this method by the name given as "onupdate", so a rename or signature change
	/// stops the slide from moving the camera.
	/// </summary>
	public virtual void SlidePercentage(float p)
	{
	    percentage = p;
	}
	
	
	public virtual void menuhome(){
		GUI.color = Color.black;
		GUI.Label(new Rect(Screen.width/10*4.8f, Screen.height/10*0.12f, Screen.width/10*2, Screen.height/10*0.8f), "Home");
		GUI.color = cor;
		
		GUI.DrawTexture(new Rect(Screen.width*0.05f, Screen.height*0.3f, Screen.width*0.3398f, Screen.height*0.496f), boxtexture);
		
		GUI.BeginGroup(new Rect(Screen.width*0.09f, Screen.height*0.35f, Screen.width*0.31f, Screen.height*0.66f));
		GUI.skin = Skin;
		// The home box shows either the leaderboard submenu or the main list, both inside the same
		// group.
		if (submenuLeader == true) {
			// Until the manager reports that it is signed in, only its status message is shown in
			// place of the buttons.
			if (myGCManager.autenticado == true) {
				//INICIO - odeio essa parte do codigo. tinha que chamar essa funcao diversas vezes antes de funcionar. aqui eu chamo ela so depois do autenticado == true e o usuario clicar no hometeam
				if (flagUnlockAchiev ==  false) {
		            myGCManager.UnlockAchievements();
					flagUnlockAchiev = true;
				}
				if (GUI.Button(new Rect( 0,0,Screen.width*0.26f, Screen.height*0.08f), "Achievements")) {
					myGCManager.showAchievements();
				}
				//FIM
				if (GUI.Button(new Rect( 0,Screen.height*0.10f,Screen.width*0.26f, Screen.height*0.08f), "Show Leaderboard")) {
					myGCManager.showLeaderboards();
				}
			} else {
				GUI.Label(new Rect( 0,0,Screen.width*0.26f, Screen.height*0.16f),myGCManager.autenticacaoMsg);
			}
			// The group's rects are relative to its origin, so y of 0.3 screen heights lines up
			// with the main list's fourth button.
			if(GUI.Button(new Rect( 0,Screen.height*0.3f,Screen.width*0.26f, Screen.height*0.08f), "Back")) {
				submenuLeader = false;
			}
		} else {
			if (GUI.Button(new Rect( 0,0,Screen.width*0.26f, Screen.height*0.08f), "Profile")) {
				Application.LoadLevel("Scene_SelChar 2");
			}
			if (GUI.Button(new Rect( 0,Screen.height*0.10f,Screen.width*0.26f, Screen.height*0.08f), "SinglePlayer")) {
		        // fluxoEstado tells the next scene which mode it is in: 1 single player, 3
		        // tournament, 0 training; ControleHorses spawns one AI horse for 0 and seven
		        // otherwise.
		        GameData.Instance.fluxoEstado = 1;
		        Application.LoadLevel("Scene_SelectEvent");
			}
			if(GUI.Button(new Rect( 0,Screen.height*0.2f,Screen.width*0.26f, Screen.height*0.08f), "Tournament")) {	
				
				GameData.Instance.fluxoEstado = 3;
		        Application.LoadLevel("Scene_SelectHorseTorneio");
			}
			if(GUI.Button(new Rect( 0,Screen.height*0.3f,Screen.width*0.26f, Screen.height*0.08f), "Leaderboard")) {
				// iniciar o submenu
				submenuLeader = true;
				// Clearing this lets UnlockAchievements run once more, after sign-in, each time
				// the submenu is opened.
				flagUnlockAchiev = false;
				// Authentication is only requested when the player is not already signed in.
				if (myGCManager.isSignedIn() == false) {
					myGCManager.GSAuthentication(true);
				}
			}
		}
		
		// Store sits outside the if/else, so it shows under both the main list and the leaderboard
		// submenu.
		if(GUI.Button(new Rect( 0,Screen.height*0.46f,Screen.width*0.26f, Screen.height*0.08f), "Store")) {
	        GameData.Instance.fluxoEstado = 3;
	        Application.LoadLevel("Scene_Store");
		}
		
		GUI.EndGroup();
		
		
	}
	
	public virtual void menustable(){
		// The stables tab uses the same box and group layout as home, but with four scene buttons.
		GUI.DrawTexture(new Rect(Screen.width*0.05f, Screen.height*0.3f, Screen.width*0.3398f, Screen.height*0.496f), boxtexture);
		
		GUI.color = Color.black;
		GUI.Label(new Rect(Screen.width/10*4.7f, Screen.height/10*0.12f, Screen.width/10*2, Screen.height/10*0.8f), "Stables");
		GUI.color = cor;
		
		GUI.BeginGroup(new Rect(Screen.width*0.09f, Screen.height*0.35f, Screen.width*0.31f, Screen.height*0.66f));
		GUI.skin = Skin;
		if (GUI.Button(new Rect( 0,0,Screen.width*0.26f, Screen.height*0.08f), "My Horses")) {
			Application.LoadLevel("Scene_Stable 2");
		}
		if(GUI.Button(new Rect( 0,Screen.height*0.10f,Screen.width*0.26f, Screen.height*0.08f), "Buy Horse")) {
			Application.LoadLevel("Scene_Purchase");
		}
		if(GUI.Button(new Rect( 0,Screen.height*0.2f,Screen.width*0.26f, Screen.height*0.08f), "Breeding")) {
			Application.LoadLevel("Scene_Breed");
		}
		
		if(GUI.Button(new Rect( 0,Screen.height*0.3f,Screen.width*0.26f, Screen.height*0.08f), "Stables Pack")) {
	        Application.LoadLevel("Scene_Store");
		}
		GUI.EndGroup();
	}
	
	public virtual void menutrainig(){
		// The training tab uses the same layout; its first button sets training mode before
		// loading horse selection.
		GUI.DrawTexture(new Rect(Screen.width*0.05f, Screen.height*0.3f, Screen.width*0.3398f, Screen.height*0.496f), boxtexture);
		
		GUI.color = Color.black;
		GUI.Label(new Rect(Screen.width/10*4.6f, Screen.height/10*0.12f, Screen.width/10*2, Screen.height/10*0.8f), "Training");
		GUI.color = cor;
		
		GUI.BeginGroup(new Rect(Screen.width*0.09f, Screen.height*0.35f, Screen.width*0.31f, Screen.height*0.66f));
		GUI.skin = Skin;
		if (GUI.Button(new Rect( 0,0,Screen.width*0.26f, Screen.height*0.08f), "Training Horses")) {
	        GameData.Instance.fluxoEstado = 0;
	        Application.LoadLevel("Scene_SelectHorse");
		}
		
		if(GUI.Button(new Rect( 0,Screen.height*0.10f,Screen.width*0.26f, Screen.height*0.08f), "Training Pack")) {
	        Application.LoadLevel("Scene_Store");
		}
		GUI.EndGroup();
	}
	
}
