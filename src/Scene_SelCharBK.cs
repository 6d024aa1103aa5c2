/*
 * Shows the player's profile screen: stats copied from GameData in Awake, a jockey uniform preview
 * cycled with an arrow button, and toggles for tilt versus button control and for a shader
 * setting. Choices stay in local fields until "ok" is pressed. Then uniform and control go into
 * the player data and are saved only if either changed, while the shader choice goes to
 * PlayerPrefs and is applied to a scene object before Scene_Farm loads. Setting otherApps makes
 * OnGUI draw a full-screen panel through GUIOtherApps instead, until that panel's Ok button clears
 * the flag.
 */
using UnityEngine;

public class Scene_SelCharBK : MonoBehaviour {
	public GUIStyle guibtn;
	
	public GUISkin customSkin;
	public Texture2D someTexture;
	
	public Texture2D btndel;
	public Texture2D btnmais;
	public Texture2D btnsetaL;
	public Texture2D btnsetaR;
	
	public Texture2D uniform;
	
	/// <summary>
	/// Snapshot of the player's stats taken in Awake; they are only displayed and are not refreshed
	/// while the scene runs.
	/// </summary>
	int money;
	int vitorias;
	int corridas;
	
	/// <summary>
	/// uniforme and usaAcc are working copies changed by the buttons and compared against the
	/// player data on "ok" to decide whether a save is needed.
	/// </summary>
	int uniforme;
	int numCavalos;
	int usaAcc;
	string btnControlLabel;
	/// <summary>
	/// usaShader is 1 for on and 0 for off; it starts at 1 from the constructor and Awake overrides
	/// it with the PlayerPrefs value when one is stored.
	/// </summary>
	int usaShader;
	string btnShaderlLabel;
	
	
	public Scene_SelCharBK(){
		usaShader = 1;
	}
	
	public void Awake(){
		usaAcc = 0;
		money = (int)GameData.Instance.userData.playerData.cash;
		corridas = GameData.Instance.userData.playerData.corridas;
		vitorias = GameData.Instance.userData.playerData.vitorias;
		
		uniforme = GameData.Instance.userData.playerData.uniforme;
		numCavalos = GameData.Instance.userData.playerData.GetNumHorses();
		
		usaAcc = GameData.Instance.userData.playerData.usaAcceleromter;
		SetBtnControlLabel();
		SetTexture();
		
		if(PlayerPrefs.HasKey("usashader"))
			usaShader = PlayerPrefs.GetInt("usashader");
		
		SetBtnShaderLabel();
		
		// Computed once from the screen size at load, with Screen.width/10 done in integer math;
		// e.g. on a 1024-wide screen rectJump starts at x = 102 * 5.1 ≈ 520.
		rectJump = new Rect(Screen.width/10 * 5.1f, Screen.height/10 * 1.8f, Screen.width/10 * 5, Screen.height/10 * 3.1f);
		rectTiger = new Rect(Screen.width/10 * 0.05f, Screen.height/10 * 5.1f, Screen.width/10 * 5, Screen.height/10 * 3.1f);
		rectHover = new Rect(Screen.width/10 * 5.1f, Screen.height/10 * 5.1f, Screen.width/10 * 5, Screen.height/10 * 3.1f);
	}
	
	bool otherApps = false;
	Texture2D textureOtherBg;
	Rect rectJump;
	Rect rectHover;
	Rect rectTiger;
	public GUISkin customSkin24;
	public GUISkin customSkin32;
	
	public void OnGUI() {
		
		// While the More Apps panel is open it replaces the whole screen and the main layout is
		// skipped.
		if(otherApps){
			GUIOtherApps();
			return;
		}
		
		// The skin is chosen by display density every frame; the iPad3 flag is checked first, so
		// it wins if both flags are set.
		if(GameData.Instance.isIpad3){
			GUI.skin = customSkin32;
		}else if(GameData.Instance.isRetina){
			GUI.skin = customSkin24;
		}else{
			GUI.skin = customSkin;
		}
		
		
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height),someTexture);
		GUI.Box(new Rect(Screen.width/10 * 0.2f, Screen.height/10 * 1.5f, Screen.width/10 * 6.2f, Screen.height/10 * 8.0f),"");
		GUI.Box(new Rect(Screen.width/10 * 6.4f, Screen.height/10 * 1.5f, Screen.width/10 * 3.4f, Screen.height/10 * 7),"");
		
		GUI.DrawTexture(new Rect(Screen.width/10*6.6f, Screen.height/10 * 2.0f, Screen.width/10 * 3, Screen.height/10 * 4), uniform, ScaleMode.StretchToFill, true);
		
		// The click result of this button is ignored, so it acts only as a heading.
		GUI.Button(new Rect(Screen.width/10 * 1.3f, Screen.height/10 * 2, Screen.width/10 * 4, Screen.height/10 * 1.2f),"Player Profile");
		
		if(GUI.Button(new Rect(Screen.width/10*6.6f, Screen.height/10 * 8.5f, Screen.width/10 * 3, Screen.height/10 * 1.2f),"ok")){
			// A save happens only when uniform or control changed, while the shader choice is
			// written to PlayerPrefs every time.
			if(uniforme != GameData.Instance.userData.playerData.uniforme || usaAcc != GameData.Instance.userData.playerData.usaAcceleromter){
				GameData.Instance.userData.playerData.uniforme = uniforme;
				GameData.Instance.userData.playerData.usaAcceleromter = usaAcc;
				GameData.Instance.SaveData();
			}
			
			PlayerPrefs.SetInt("usashader", usaShader);
			// SetShader acts on an object found by name in the current scene, before the scene
			// load replaces it.
			SetShader();
			
			audio.Play();
			Application.LoadLevel("Scene_Farm");
		}
		
		if( GUI.Button(new Rect(Screen.width/10*6.6f, Screen.height/10 * 6, Screen.width/10 * 3, Screen.height/10 * 1.2f), btnsetaR)){
			audio.Play();
			// Cycles uniforms 1 to 8, e.g. 8 + 1 = 9 > 8 wraps to 1, then SetTexture loads the
			// matching image.
			uniforme +=1;
			if(uniforme > 8){
				uniforme = 1;
			}
			
			SetTexture();
		}
		
		// Rects inside the group are relative to its top-left corner, so the stat rows stack at
		// whole tenths of screen height below the group's top.
		GUI.BeginGroup(new Rect(Screen.width/10 * 1.3f, Screen.height/10 * 3.2f, Screen.width/10 * 4.8f, Screen.height/10 * 6));
		GUI.Box(new Rect(Screen.width/10 * 0, Screen.height/10 * 0, Screen.width/10 * 4.8f, Screen.height/10 * 1), "Money: $"+money);
		GUI.Box(new Rect(Screen.width/10 * 0, Screen.height/10 * 1, Screen.width/10 * 4.8f, Screen.height/10 * 1), "Horses: "+numCavalos);
		GUI.Box(new Rect(Screen.width/10 * 0, Screen.height/10 * 2, Screen.width/10 * 4.8f, Screen.height/10 * 1), "Races Held: "+corridas);
		GUI.Box(new Rect(Screen.width/10 * 0, Screen.height/10 * 3, Screen.width/10 * 4.8f, Screen.height/10 * 1), "Races won: "+vitorias);
		
		GUI.Box(new Rect(Screen.width/10 * 0, Screen.height/10 * 4.0f, Screen.width/10 * 2.0f, Screen.height/10 * 1), "Control: ");
		if(GUI.Button(new Rect(Screen.width/10 * 2.0f, Screen.height/10 * 4, Screen.width/10 * 2.8f, Screen.height/10 * 1), btnControlLabel)){
			if(usaAcc == 0){
				usaAcc = 1;
			}else{
				usaAcc = 0;
			}
			
			SetBtnControlLabel();
		}
		
		GUI.Box(new Rect(Screen.width/10 * 0, Screen.height/10 * 5.0f, Screen.width/10 * 2.0f, Screen.height/10 * 1), "Shader: ");
		if(GUI.Button(new Rect(Screen.width/10 * 2.0f, Screen.height/10 * 5, Screen.width/10 * 2.8f, Screen.height/10 * 1), btnShaderlLabel)){
			if(usaShader == 0){
				usaShader = 1;
			}else{
				usaShader = 0;
			}
			
			SetBtnShaderLabel();
		}
		
		
		GUI.EndGroup();
		
		if(GUI.Button(new Rect(Screen.width/10 * 1.3f, Screen.height/10 * 0.3f, Screen.width/10 * 4, Screen.height/10 * 1),"More Apps")){
			otherApps = true;
		}
	}
	
	public void GUIOtherApps(){
		// The background is loaded on first open and cached; if it cannot be loaded the method
		// returns before drawing anything, including the Ok button.
		if(textureOtherBg == null)
			textureOtherBg = Resources.Load("Textures/GUI/Apps", typeof(Texture2D)) as Texture2D;
		
		if(textureOtherBg == null)
			return;
		
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height),textureOtherBg);
		
		if(GUI.Button(new Rect(Screen.width/10 * 3.6f, Screen.height/10 * 8.5f, Screen.width/10 * 2.8f, Screen.height/10 * 1), "Ok", guibtn)){
			otherApps = false;
		}
		
		if(!Input.multiTouchEnabled){
			Vector2 touchPos;
			foreach (Touch touch in Input.touches) {
				// Touch positions have their origin at the bottom-left while GUI rects use the
				// top-left, so y is flipped; e.g. a touch at y=100 on a 768-high screen becomes
				// 668. Only the first touch that hits a rect opens a link.
				touchPos = new Vector2(touch.position.x,Screen.height - touch.position.y);
				if(rectJump.Contains(touchPos)){
					Application.OpenURL("http://apps.example/app/id000000001");
					break;
				}else if(rectHover.Contains(touchPos)){
					Application.OpenURL("http://apps.example/app/id000000002");
					break;
				}else if(rectTiger.Contains(touchPos)){
					Application.OpenURL("http://apps.example/app/id000000003");
					break;
				}
			}
		}
	}
	
	public void SetTexture(){
		// Builds the resource name from the uniform number, e.g. uniforme 3 gives
		// Textures/GUI/Jky_S3; if no such texture exists, uniform becomes null.
		string nomeTex = "Jky_S"+uniforme;
		var texture = Resources.Load("Textures/GUI/" + nomeTex, typeof(Texture2D)) as Texture2D;
		uniform = texture;
	}
	
	public void SetBtnControlLabel(){
		// 0 means buttons; any other value shows as tilt.
		btnControlLabel = "Tilt";
		
		if(usaAcc == 0)
			btnControlLabel = "Buttons";
	}
	
	public void SetBtnShaderLabel(){
		btnShaderlLabel = "On";
		
		if(usaShader==0){
			btnShaderlLabel = "Off";
		}
	}
	
	public void SetShader(){
		// Value 1 selects the Rim Light shader and any other value Transparent/Diffuse; nothing
		// happens if CubeCheval is not in the scene.
		GameObject cube = GameObject.Find("CubeCheval");
		
		if(usaShader == 1){
			if(cube != null){
				cube.renderer.material.shader = Shader.Find("Rim Light");
			}
		}else{
			if(cube != null){
				cube.renderer.material.shader = Shader.Find("Transparent/Diffuse");
			}
		}
	}
}
