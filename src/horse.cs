 /*
  * Drives the player's horse in a race scene. Awake lays out the on-screen control rectangles and
  * turns the cameras off. The Start coroutine derives vital, resistencia and pushMax from the
  * GameData base values, the selected HorseData and a random jitter, then runs a three-step
  * countdown that moves eventoSel.estado from 0 to 1. Each Update then chooses the animation and
  * sound by speed, turns push and stamina into movement, steers by vdt, trades stamina against
  * push and detects finish-line crossings that call CompletaVolta. OnGUI turns buttons or touches
  * into changes to push, vdt and timeCamBack, and draws the bars, standings, lap clock and
  * end-of-race choices.
  */
 using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class horse : MonoBehaviour
{
	public GUISkin customSkin;
	public GUIStyle elementtransp;
	public Texture btnTexture1;
	public Texture btnTexture2;
	public Texture btnTexture3;
	public Texture btnTexture4;
	public Texture btnTextureCam;
	
	/// <summary>
	/// Turn rate in degrees per second, applied around world up in Update. It is clamped to ±50
	/// there and eases back toward 0 at 20 per second.
	/// </summary>
	public float vdt = 0.0f;
	/// <summary>
	/// Turn rate taken from tilt or from the horizontal axis. It is copied into vdt when it is
	/// nonzero or when accelerometer steering is on.
	/// </summary>
	public float vdtAcc = 0.0f;
	/// <summary>
	/// With 1, non-desktop devices steer by tilt and the left/right buttons are neither drawn nor
	/// hit-tested in the countdown or touch paths. With 0, the buttons are used.
	/// </summary>
	public int usaACC = 0;
	/// <summary>
	/// Recomputed every running Update from push and stamina. It also picks the gait and fills the
	/// speed bar against a scale of 150.
	/// </summary>
	public float speed = 0.0f;
	/// <summary>
	/// staminaCorrent is clamped into [staminaMin, staminaMax] at the end of every running Update,
	/// so stamina never drops below 0.2 of the maximum.
	/// </summary>
	public float staminaMin = 0.2f;
	public float staminaMax = 1;
	public float staminaCorrent = 1;
	/// <summary>
	/// The inspector default is replaced in Start. Below resistencia it scales stamina recovery;
	/// above it, 1 - vital scales the drain.
	/// </summary>
	public float vital = 0.8f;
	/// <summary>
	/// Push threshold: above it stamina drains and push decays by 1 per second, below it stamina
	/// recovers.
	/// </summary>
	public float resistencia = 70;
	public float pushMax = 100;
	/// <summary>
	/// Throttle, raised or lowered by 25 per second while a control is held, cut by collisions and
	/// clamped to [0, pushMax] in Update.
	/// </summary>
	public float push = 0.0f;

	/// <summary>
	/// Set by Start once the stats are derived. Until then Update only plays idle.
	/// </summary>
	private bool iniciado = false;
	/// <summary>
	/// Makes the first Update after the countdown start the race timer and play the start sound
	/// exactly once.
	/// </summary>
	private bool corridaIniciada = false;
	/// <summary>
	/// Set by SetCavalo or, outside online mode, from eventoSel.cavaloPlayer in Start. Start
	/// dereferences it after at most one second of waiting.
	/// </summary>
	private HorseData cavalo = null;
	private Vector3 direction = new Vector3();

	public int colliderNextId = 0;
	public int colliderLeft = 0;
	/// <summary>
	/// Countdown digit 3, 2, 1, 0 written by Start and read by OnGUI to choose the texture to draw.
	/// </summary>
	public int contagem = 0;
	public int colision2Inc = 0;
	public int colisao2Contador = 0;
	
	public GUIStyle estiloBarra1;
	public GUIStyle estiloBarra2;
	public GUIStyle estiloBarra3;
	public Texture2D textureContagem0;
	public Texture2D textureContagem1;
	public Texture2D textureContagem2;
	public Texture2D textureContagem3;
	public Texture2D textureTip1;
	public Texture2D textureTip2;
	public Texture2D textureTip3;
	public Texture2D textureTipK;
	/// <summary>
	/// Becomes 1 the first frame speed exceeds 30. While it is 0 and speed is at most 30, OnGUI
	/// keeps drawing textureContagem0 after the countdown.
	/// </summary>
	public int mostrouGo = 0;
	
	/// <summary>
	/// Set in Awake from the screen size and shared by the GUI buttons and the manual touch hit
	/// tests in OnGUI.
	/// </summary>
	public Rect rectPushUp;
	public Rect rectPushDown;
	public Rect rectLeft;
	public Rect rectRight;
	
	/// <summary>
	/// Set by SetTrechoFinal on the last lap. It replaces the push hint with textureTipK.
	/// </summary>
	public bool trechoFinal = false;
	/// <summary>
	/// Race start time used for the running clock in OnGUI.
	/// </summary>
	public float timeInicio = 0.0f;
	/// <summary>
	/// Finish marker, found by the name CubeEnd in Start. Lap detection compares the horse's x and
	/// z with its position.
	/// </summary>
	public Transform chegadaGameObject;
	/// <summary>
	/// Armed only once the horse is more than 100 behind the marker in z and more than 300 left of
	/// it in x. A crossing therefore counts once per lap, not on every frame spent near the line.
	/// </summary>
	public bool passouControle = false;
	
	/// <summary>
	/// Once one attribute point has been picked, DistribiuAtt stops drawing its panel.
	/// </summary>
	private bool attSelecionado = false;
	
	/// <summary>
	/// True after the last lap. In a tipo 0 event at estado 3, OnGUI then shows the attribute panel
	/// and the Menu button instead of Leave.
	/// </summary>
	private bool fim = false;
	
	public GUIStyle estiloText;
	public GUISkin customSkin24;
	public GUISkin customSkin32;
	private GameObject camMainGO;
	
	private Camera camBack;
	private Camera camMain;
	private Rect rectCamBack;
	/// <summary>
	/// Last time the camera button was held. CheckCams shows the back camera until 0.25 s after
	/// this.
	/// </summary>
	private float timeCamBack;
	
	/// <summary>
	/// True in LandscapeLeft, where the accelerometer x is negated so tilting steers the same way
	/// on screen.
	/// </summary>
	private bool tiltInvertido = false;
	private HorseNetworkSinc horseNetworkSinc;
	/// <summary>
	/// When true, the countdown beeps are skipped.
	/// </summary>
	private bool isNetworkGame;
	
	private int uniforme = 0;
	private int genero = 0;
	private bool masculino = true;
	
	/// <summary>
	/// A non-empty value shows a box with an Ok button, and the button clears it.
	/// </summary>
	private string msgPlayerLeft = String.Empty;
	
	private Texture2D textureBox3;
	
	/// <summary>
	/// Aliases PlayerLeft has already handled, so a repeated notice for the same player is ignored.
	/// </summary>
	private UnityScript.Lang.Array listaLeft = new UnityScript.Lang.Array();
	
	/// <summary>
	/// In online mode (fluxoEstado 2) Start does not fetch the horse, so it must arrive here before
	/// Start finishes its one-second wait.
	/// </summary>
	public virtual void SetCavalo(HorseData aCavalo)
	{
		cavalo = aCavalo;
	}
	
	/// <summary>
	/// Reads the player's gender and uniform, then lays out every control in tenths of the screen.
	/// Screen.width / 10 is integer division, so on a 1024x768 screen rectPushUp is x = 102 * 8.5 =
	/// 867, y = 76 * 5.2 = 395.2, and a 142.8 square. All the sizes use the width for both sides,
	/// so the buttons stay square.
	/// </summary>
	public virtual void Awake ()
    {
        genero = GameData.Instance.userData.playerData.genero;
		uniforme = GameData.Instance.userData.playerData.uniforme;
   	 	// OnGUI places everything with fixed Rects, so Unity's GUILayout pass is switched off.
   	 	useGUILayout = false;
   	 	
   	 	rectPushUp = new Rect(Screen.width / 10 * 8.50f, Screen.height / 10 * 5.20f , Screen.width / 10 * 1.4f, Screen.width / 10 * 1.4f);
		rectPushDown = new Rect(Screen.width / 10 * 0.1f, Screen.height / 10 * 5.20f , Screen.width / 10 * 1.4f, Screen.width / 10 * 1.4f);
		rectLeft = new Rect(Screen.width / 10 * 0, Screen.height / 10 * 7 , Screen.width / 10 * 2, Screen.width / 10 * 2);
		rectRight = new Rect(Screen.width / 10 * 8, Screen.height / 10 * 7 , Screen.width / 10 * 2, Screen.width / 10 * 2);
		rectCamBack = new Rect(Screen.width / 10 * 7.60f, Screen.height / 10 * 5.60f , Screen.width / 10 * 0.9f, Screen.width / 10 * 0.9f);
		trechoFinal = false;
		attSelecionado = false;
		fim = false;
   	 	
   	 	SetShader();
   	 	
    	// The back camera is optional. Both cameras start disabled, and the main camera's object
    	// is deactivated until Start re-enables it outside online mode.
    	Transform camBackT = transform.FindChild("CameraBack");
    	if (camBackT != null)
    		camBack = camBackT.camera;
    	camMain = transform.FindChild("Main Camera").camera;
    	if (camMain)
    	{
    		camMain.enabled = false;
    		camMainGO = camMain.gameObject;
    	}
    	if (camBack)
    		camBack.enabled = false;
    	camMainGO.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Runs as a coroutine, so the waits below spread the setup and the countdown over several
	/// frames while Update and OnGUI keep running.
	/// </summary>
	public virtual IEnumerator Start ()
    {
    	if (camMain)
    		camMain.enabled = false;
    	chegadaGameObject = GameObject.Find("CubeEnd").transform;
    	usaACC = GameData.Instance.userData.playerData.usaAcceleromter;
    	if (Screen.orientation == ScreenOrientation.LandscapeLeft) 
    		tiltInvertido = true;
    	vital = GameData.Instance.vitalidadeBase;
	    resistencia = GameData.Instance.resistenciaBase;
	    pushMax = GameData.Instance.pushMaxBase;
	    mostrouGo = 0;
		colision2Inc = (-1);
		colisao2Contador = 1;
	    passouControle = false;
		
	    // Forces every animation state to normal speed and cross-fades to idle for the wait before
	    // the race.
	    foreach (AnimationState animState in animation)
        {
        
			animState.speed = 1;
			animation.CrossFade("idle");
		}
		// In online mode, cavalo, the object name and the camera are left as they are here.
		if (GameData.Instance.fluxoEstado == 2) //online mode
		{
		}
		else
		{
			cavalo = GameData.Instance.eventoSel.cavaloPlayer;
			gameObject.name = "HorsePlayerRT";
			if (camMain)
			{
				camMainGO.gameObject.SetActive(true);
				camMain.enabled = true;
			}
		}
		// Gives SetCavalo one second to supply the horse before its textures and stats are read.
		if (cavalo == null)
			yield return new WaitForSeconds(1.0f);
		masculino = true;
		if (genero == 1)
			masculino = false;
		GameUtil.SetTexturesToHorses2(transform, cavalo.textureMainId, cavalo.textureDetId, cavalo.textureCrinaId);
		GameUtil.SetTextureToJokey(transform, uniforme, masculino);
	    // Each stat is scaled with 100 plus the horse's base and bonus value. It is then reduced
	    // by a GetValorFromPercent(…, 10) or (…, 12) term and given a fixed offset.
	    vital = GameUtil.GetValorFromPercent(vital, 100 + cavalo.vitalidade + cavalo.vitalidadePlus);
	    resistencia = GameUtil.GetValorFromPercent(resistencia, 100 + cavalo.resistencia + cavalo.resistenciaPlus);
	    pushMax = GameUtil.GetValorFromPercent(pushMax, 100 + cavalo.push + cavalo.pushPlus);
	    
	    vital = vital - GameUtil.GetValorFromPercent(vital, 10);
	    vital = vital + 0.05f;
	    
	    resistencia = resistencia - GameUtil.GetValorFromPercent(resistencia, 10);
	    resistencia = resistencia + 5;
	    pushMax = pushMax - GameUtil.GetValorFromPercent(pushMax, 12);
	    pushMax = pushMax + 8;
	    
	    // Each stat gets its own random jitter drawn from -8 to 5, so two races with the same
	    // horse differ.
	    float condaux = UnityEngine.Random.Range(-8.0f, 5.0f);
	    vital = vital + GameUtil.GetValorFromPercent(vital, condaux);
		condaux = UnityEngine.Random.Range(-8.0f, 5.0f);
	    resistencia = resistencia + GameUtil.GetValorFromPercent(resistencia, condaux);
		condaux = UnityEngine.Random.Range(-8.0f, 5.0f);
	    pushMax = pushMax + GameUtil.GetValorFromPercent(pushMax, condaux);

	    colliderNextId = 2;
	    
	    colliderLeft = 2;
	    
	    // Resets the lap state: lap 1, 999 as the best-time start value, and zeroed lap and race
	    // timers.
	    cavalo.currentLap = 1;
	    cavalo.BestSeconds = 999;
	    cavalo.currentSeconds = 0;
	    cavalo.raceSeconds = 0;
	    
	    // Push starts at 25, so the horse moves as soon as the countdown ends.
	    push = 25.0f;
	    // iniciado is set before the countdown, so Update already animates; it then returns before
	    // moving while estado is still 0.
	    iniciado  = true;
	
		// The countdown runs only when the event is still at estado 0. Setting estado to 1
		// afterward releases Update's movement and switches OnGUI out of countdown mode.
		if (GameData.Instance.eventoSel.estado == 0)
	    {
		    contagem = 3;
		    yield return new WaitForSeconds(1.0f);
		    if (!isNetworkGame)
		    	transform.FindChild("ContSoundPIN").audio.Play();
		    contagem = 2;
		    yield return new WaitForSeconds(1.0f);
		    if (!isNetworkGame)
		    	transform.FindChild("ContSoundPIN").audio.Play();
		    contagem = 1;
		    yield return new WaitForSeconds(1.0f);
		    if (!isNetworkGame)
		    	transform.FindChild("ContSoundPIN").audio.Play();
		    contagem = 0;
		    GameData.Instance.eventoSel.estado = 1;
	    }
	}
	
	/// <summary>
	/// Swaps between the two cameras only when both exist. Pressing the camera button at t = 10.0
	/// shows the back view until t = 10.25, and holding the button keeps refreshing timeCamBack so
	/// the view stays.
	/// </summary>
	private void CheckCams()
	{
		if (camBack != null && camMain != null)
        {
        		
        	if (Time.time > timeCamBack + 0.25f)
        	{
				if (!camMain.enabled)
				{
					camBack.enabled = false;
					camMain.enabled = true;
				}
        	}
        	else
        	{
				if (!camBack.enabled)
				{
					camBack.enabled = true;
					camMain.enabled = false;
				}
			}			
		}
	}
	
	public virtual void Update ()
    {
    	CheckCams();
    	
    	if (Time.frameCount % 30 == 0)
    		System.GC.Collect();
    	if (!iniciado)
    	{
	    	foreach (AnimationState animState in animation)
	        {
				animState.speed = 1;
				animation.CrossFade("idle");
			}
    	}
    	else
    	{
		    // The gait thresholds also drive the hoof sounds. Up to 1 is idle with its speed
		    // scaled by speed/30*0.7, up to 30 is trot, and above that is run. At speed 64, for
		    // example, run plays at 64/32*0.5+0.4 = 1.4.
		    if (speed <= 1)   // stopped
		    {
	  			animation["idle"].speed = speed / 30 * 0.7f;
   	   			animation.CrossFade("idle");
   		    	if (transform.FindChild("GalopeGameObject").audio.isPlaying)
   		    		transform.FindChild("GalopeGameObject").audio.Stop();
   	   			if (transform.FindChild("TroteGameObject").audio.isPlaying)
   	   				transform.FindChild("TroteGameObject").audio.Stop();
  			}
   	   		else if (speed <= 30)
   	   		{
					animation["trot"].speed = 1;
				animation.CrossFade("trot");
				
				if (transform.FindChild("GalopeGameObject").audio.isPlaying)
    		    	transform.FindChild("GalopeGameObject").audio.Stop();
    		    if (!transform.FindChild("TroteGameObject").audio.isPlaying)
    		    	transform.FindChild("TroteGameObject").audio.Play();
    		}
	    	else
	    	{
	    		mostrouGo = 1;
				animation["run"].speed = speed / 32 * 0.5f + 0.4f;
				animation.CrossFade("run");
				if (!transform.FindChild("GalopeGameObject").audio.isPlaying)
    		    	transform.FindChild("GalopeGameObject").audio.Play();
    		    if (transform.FindChild("TroteGameObject").audio.isPlaying)
    		    	transform.FindChild("TroteGameObject").audio.Stop();
    		}
			
			// During the countdown the horse animates but does not move and no timer runs.
			if (GameData.Instance.eventoSel.estado == 0)
				return;
			
			if (!corridaIniciada)
			{
				corridaIniciada = true;
    		    cavalo.startTimer = Time.time;
    		    timeInicio = cavalo.startTimer;
    		    transform.FindChild("ContSoundPAN").audio.Play();
				
			}
			
			// On devices with the accelerometer option on, tilt x sets the turn rate each frame,
			// up to about ±60 before the ±50 clamp below, reversed in LandscapeLeft. On desktop
			// the horizontal axis is used instead. Otherwise vdtAcc keeps its last value, which
			// starts at 0.
			if (SystemInfo.deviceType != DeviceType.Desktop && usaACC == 1)
    			vdtAcc = 60 * Input.acceleration.x * (tiltInvertido ? -1 : 1); //acelerometro :(
    		else if (SystemInfo.deviceType == DeviceType.Desktop)
    			vdtAcc = Input.GetAxis("Horizontal") * 30;
    		// The tilt, and the horizontal axis while it is held, set the turn; otherwise the turn
    		// built up by TurnLeft/TurnRight in OnGUI stays and eases back below.
    		if (vdtAcc != 0 || (SystemInfo.deviceType != DeviceType.Desktop && usaACC == 1))
    			vdt = vdtAcc;
		
    		// With push 25 and full stamina (1 of 1): 25*0.6*0.1*15 = 22.5, plus 25*0.4*0.1*15 =
    		// 15, plus 2, gives 39.5, then *0.9 = 35.55, which is a run. Because of the +2, a zero
    		// push is forced to 0 below instead of 1.8.
    		speed = (push * 0.6f) * (staminaMax / 10) * 15 + (push * 0.4f) * (staminaCorrent / 10) * 15 + 2; // get speed based on push and stamina
    		speed = speed * 0.9f;
    		if (push == 0)
    			speed = 0.0f;
    		// The step is computed from the heading before this frame's rotation, and both are
    		// scaled by deltaTime so the motion does not depend on frame rate.
    		direction = transform.forward * Time.deltaTime * speed;
    		transform.RotateAround(transform.position, Vector3.up, vdt * Time.deltaTime);
    		
    		transform.Translate(direction, Space.World);
    		
    		//Axis V
    		if (vdt < 0)
    		{
    			// The turn eases back toward straight at 20 per second without overshooting zero.
    			// A vdt of 10 reaches 0 after 0.5 s when no input renews it.
    			vdt = vdt + 20 * Time.deltaTime;
    			if (vdt > 0)
   					vdt = 0;
    		}
    		if (vdt > 0)
    		{
    			vdt = vdt - 20 * Time.deltaTime;
    			if (vdt < 0)
   					vdt = 0;
    		}
    		
    		float vaux = 0.0f;
    		float vmod = 0.0f;
    		
    		
    		//Stamina Consumption
    		if (push >= resistencia)
    		{
    			vmod = 1 - vital;
    			vaux = (push - resistencia) * vmod * 0.002f;
    		    staminaCorrent = staminaCorrent - vaux * Time.deltaTime;
    		    push = push - 1 * Time.deltaTime;
    		}
    		
    		if (push < resistencia)
    		{
    			vmod = vital;
    			vaux = (resistencia - push) * vmod * 0.002f;
    		    staminaCorrent = staminaCorrent + vaux * Time.deltaTime;
    		}
    		
    		
    		//Escala DT
    		if (vdt >= 50)
    			vdt = 50.0f;
    		if (vdt <= -50)
    			vdt = -50.0f;
    			
    		// These clamps run before the desktop axis and OnGUI add input, so push can exceed
    		// pushMax or drop below 0 until the next Update clamps it.
    		if (push >= pushMax)
    			push = pushMax;
    		if (push <= 0)
    			push = 0.0f;
    		
    		if (staminaCorrent >= staminaMax)
    			staminaCorrent = staminaMax;
    		if (staminaCorrent <= staminaMin)
    			staminaCorrent = staminaMin;
			
			
			// While armed, reaching the marker's z with x right of the marker completes a lap.
			// Reaching it with x at or left of the marker only disarms. fim is set before
			// CompletaVolta when this is the final lap.
			if (passouControle)
			{
				if (transform.position.z >= chegadaGameObject.position.z)
				if (transform.position.x > chegadaGameObject.position.x)
				{	
					passouControle = false;
					if (cavalo.currentLap >= GameData.Instance.eventoSel.voltas)
						fim = true;
					CompletaVolta();
				}
				else
				{
					if (transform.position.z > chegadaGameObject.position.z)
						passouControle = false;
				}
			}
			else
			{
				if (transform.position.z < chegadaGameObject.position.z - 100)
					if (transform.position.x < chegadaGameObject.position.x - 300)
						passouControle = true;
			}

			// The desktop vertical axis adjusts push at the same 25 per second as the on-screen
			// buttons.
			if (SystemInfo.deviceType == DeviceType.Desktop)
			{
				if (Input.GetAxis("Vertical") > 0)
    		    	push = push + 25 * Time.deltaTime;
    		    		
    		    if (Input.GetAxis("Vertical") < 0)
    		    	push = push - 25 * Time.deltaTime;
			}
		}
	}

	/// <summary>
	/// The skin is chosen by the device's display class so text sizes match the resolution.
	/// </summary>
	public virtual void OnGUI ()
    {
    	if (GameData.Instance.isIpad3)
    		GUI.skin = customSkin32;
    	else if (GameData.Instance.isRetina)
    		GUI.skin = customSkin24;
    	else
    		GUI.skin = customSkin;
    	int i = 0;
    	float sx = 0.0f;
    	float s = 0.0f;
    	HorseData horse;

		// During the countdown the controls are drawn, but their results are ignored, so no input
		// takes effect.
		if (GameData.Instance.eventoSel.estado == 0)
	    {
	        if (contagem == 3)
	    		GUI.DrawTexture(new Rect(Screen.width * 0.30f, Screen.height * 0.40f,
	    		Screen.width * 0.40f, Screen.height * 0.20f), textureContagem3);
	    	else if (contagem == 2)
	    		GUI.DrawTexture(new Rect(Screen.width * 0.30f, Screen.height * 0.40f,
	    		Screen.width * 0.40f, Screen.height * 0.20f), textureContagem2);
	    	else if (contagem == 1)
	    		GUI.DrawTexture(new Rect(Screen.width * 0.30f, Screen.height * 0.40f,
	    		Screen.width * 0.40f, Screen.height * 0.20f), textureContagem1);
	    	
	    	GUI.RepeatButton(rectPushUp, btnTexture1, elementtransp);
    		GUI.RepeatButton(rectPushDown, btnTexture2, elementtransp);
    		if (usaACC == 0)
    		{
    			GUI.RepeatButton(rectLeft, btnTexture3, elementtransp);
    			GUI.RepeatButton(rectRight, btnTexture4, elementtransp);
    		}
		}
		else
		{
    	
			if (speed <= 30 && mostrouGo == 0)
					GUI.DrawTexture(new Rect(Screen.width * 0.40f, Screen.height * 0.40f,
						Screen.width * 0.20f, Screen.height * 0.20f), textureContagem0);
			
			//CONTROLE CELULAR
			if (!Input.multiTouchEnabled || SystemInfo.deviceType == DeviceType.Desktop)
			{
				if (GUI.RepeatButton(rectPushUp, btnTexture1, elementtransp))
					push = push + 25 * Time.deltaTime;
				
				if (GUI.RepeatButton(rectPushDown, btnTexture2, elementtransp))
				    push = push - 25 * Time.deltaTime;
				    
				if (GUI.RepeatButton(rectLeft, btnTexture3, elementtransp))
				{
				    TurnLeft();
				}
				
				if (GUI.RepeatButton(rectRight, btnTexture4, elementtransp))
				{
				    TurnRight();
				}
				
				if (GUI.RepeatButton(rectCamBack, btnTextureCam, elementtransp))
				{
					timeCamBack = Time.time;
				}
			}
			else
			{
				GUI.DrawTexture(rectPushUp, btnTexture1, ScaleMode.StretchToFill, true);
				GUI.DrawTexture(rectPushDown, btnTexture2, ScaleMode.StretchToFill, true);
				if (usaACC == 0)
				{
					GUI.DrawTexture(rectLeft, btnTexture3, ScaleMode.StretchToFill, true);
					GUI.DrawTexture(rectRight, btnTexture4, ScaleMode.StretchToFill, true);
				}
				GUI.DrawTexture(rectCamBack, btnTextureCam, ScaleMode.StretchToFill, true);
				
				foreach (Touch touch in Input.touches) 
				{
					if (rectPushUp.Contains(touch.position) || rectPushUp.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
						push = push + 25 * Time.deltaTime;
				
					if (rectPushDown.Contains(touch.position) || rectPushDown.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
					    push = push - 25 * Time.deltaTime;
					if (usaACC == 0)
					{
					    if (rectLeft.Contains(touch.position) || rectLeft.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
					    {
					      TurnLeft();
					    }
				
					    if (rectRight.Contains(touch.position) || rectRight.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
					    {
					      TurnRight();
					    }
				    }
				    	
					if (rectCamBack.Contains(touch.position) || rectCamBack.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
					{
						timeCamBack = Time.time;
					}
				}
			}
	
			// Each bar's track is 7/10 of the group width. The stamina fill is
			// staminaCorrent/staminaMax of the track, and the speed fill reaches full at speed
			// 150.
			float w = Screen.width / 10 * 3.7f;
			float h = Screen.height / 10 * 0.6f;
			sx = 0.0f;
			
			GUI.BeginGroup(new Rect(Screen.width / 10 * 6.2f, Screen.height / 10 * 0.1f, w, h));
			GUI.Box(new Rect(0, 0, w / 10 * 10, h), "");
			GUI.Label(new Rect(0, 0, w / 10 * 3.5f, h), "Stamina");
			sx = w / 10 * 7;
			GUI.Box(new Rect(w / 10 * 3, 0, sx, h), "");
			GUI.Box(new Rect(w / 10 * 3, 0, (staminaCorrent / staminaMax) * sx, h), "", estiloBarra1);
			GUI.EndGroup();
				
			GUI.BeginGroup(new Rect(Screen.width / 10 * 6.2f, Screen.height / 10 * 0.8f, w, h));
			GUI.Box(new Rect(0, 0, w / 10 * 10, h), "");
			GUI.Label(new Rect(0, 0, w / 10 * 3.2f, h), "Speed:");
			sx = w / 10 * 7;
			
			GUI.Box(new Rect(w / 10 * 3, 0, sx, h), "");
			GUI.Box(new Rect(w / 10 * 3, 0, (speed / 150) * sx, h), "", estiloBarra1);
			GUI.EndGroup();
			
			s = 0.0f;
			horse = null;
			i = 0;
			// Row spacing in tenths of screen height. Online it doubles so each name has room for
			// the player's alias beneath it.
			float alturaFont = 0.55f;
			if (GameData.Instance.fluxoEstado == 2)
				alturaFont = 1.1f;
			// Once any horse has arrived, the arrival order replaces the running lap standings.
			if (GameData.Instance.eventoSel.ordemChegada.length > 0)
			{
				GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 0.1f,
					Screen.width / 10 * 2.2f, Screen.height / 10 * 0.7f), "Final");
				GUI.BeginGroup(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 0.1f,
					Screen.width / 10 * 2.2f, Screen.height / 10 * 6.3f));
				// The player's horse is shown in green by matching its id; all others are white.
				GUI.contentColor = Color.yellow;
				float brAux = 0.3f;
	    		Color bkAux = GUI.backgroundColor;
	    		bkAux.a = brAux;
	   			GUI.backgroundColor = bkAux;
				GUI.Box(new Rect(0, 0, Screen.width / 10 * 2.2f,
					Screen.height / 10 * 5), "");
				for (i = 0; i < GameData.Instance.eventoSel.ordemChegada.length; i++)
				{
					horse = GameData.Instance.eventoSel.ordemChegada[i] as HorseData;
					if (horse.id == GameData.Instance.eventoSel.cavaloPlayer.id)
						GUI.contentColor = Color.green;
					else
						GUI.contentColor = Color.white;
						
					sx = i + 1;
					s = i * alturaFont + 0.7f;
					
					GUI.Label(new Rect(Screen.width / 10 * 0, Screen.height / 10 * s, Screen.width / 10 * 4,
						Screen.height / 10 * 0.55f), ""+sx+": "+horse.nome);
						
					if (GameData.Instance.fluxoEstado == 2)
						GUI.Label(new Rect(Screen.width / 10 * 0, Screen.height / 10 * (s + 0.55f), Screen.width / 10 * 4,
						Screen.height / 10 * 0.55f), "  "+" "+horse.playerAlias);
				}
				GUI.EndGroup();
				
				
				// At estado 3 a tipo 0 event shows the attribute panel and Menu once this horse
				// has finished, or Leave if it has not. Other event types show Results.
				if (GameData.Instance.eventoSel.estado == 3)
				{
					float kgui = 0.9f;
		    		Color bgui = GUI.backgroundColor;
		    		bgui.a = kgui;
		   			GUI.backgroundColor = bgui;
					if (GameData.Instance.eventoSel.tipo == 0)
					{
						if (fim == true)
						{
							DistribiuAtt();
							if (GUI.Button(new Rect(Screen.width / 10 * 3.5f, Screen.height * 0.93f,
									Screen.width / 10 * 3, Screen.height * 0.06f),
						    			"Menu")) 
						    {
						    		Application.LoadLevel("Scene_Results");
						    }
						}
						else
						{
							if (GUI.Button(new Rect(Screen.width / 10 * 2.4f, Screen.height / 10 * 0.1f,
									Screen.width / 10 * 1.5f, Screen.height / 10 * 0.7f),
						    			"Leave")) 
						    {
						    		Application.LoadLevel("Scene_Loading");
						    }
						}
					}
					else
					{
						
						if (GUI.Button(new Rect(Screen.width / 10 * 3.5f, Screen.height / 10 * 7.5f,
							Screen.width / 10 * 3, Screen.height / 10 * 1.2f),
				    			"Results")) 
				    	{
				    		Application.LoadLevel("Scene_Results");
				    	}
					}
				}
			}
			else
			{
				GUI.Box(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 0.1f,
					Screen.width / 10 * 2.2f, Screen.height / 10 * 0.7f), "Lap :"+GameData.Instance.eventoSel.voltaCorrente+"/"+GameData.Instance.eventoSel.voltas);
				GUI.BeginGroup(new Rect(Screen.width / 10 * 0, Screen.height / 10 * 0.1f,
					Screen.width / 10 * 2.2f, Screen.height / 10 * 6.2f));
				GUI.contentColor = Color.yellow;
				float br = 0.3f;
	    		Color bk = GUI.backgroundColor;
	    		bk.a = br;
	   			GUI.backgroundColor = bk;
				GUI.Box(new Rect(0, 0, Screen.width / 10 * 2.2f,
					Screen.height / 10 * 5), "");
				for (i = 0; i < (GameData.Instance.eventoSel.ordemVolta.length); i++)
				{
					horse = GameData.Instance.eventoSel.ordemVolta[i] as HorseData;
					if (horse.id == GameData.Instance.eventoSel.cavaloPlayer.id)
						GUI.contentColor = Color.green;
					else
						GUI.contentColor = Color.white;
						
					sx = i + 1;
					s = i * alturaFont + 0.7f;
					
					GUI.Label(new Rect(Screen.width / 10 * 0, Screen.height / 10 * s, Screen.width / 10 * 4,
						Screen.height / 10 * 0.55f), ""+sx+": "+horse.nome);
						
					if (GameData.Instance.fluxoEstado == 2)
						GUI.Label(new Rect(Screen.width / 10 * 0, Screen.height / 10 * (s + 0.55f), Screen.width / 10 * 4,
						Screen.height / 10 * 0.55f), "  "+" "+horse.playerAlias);
				}
				GUI.EndGroup();
			}
			
			
			// Leaving before the end charges the event's cost to the player's cash and saves
			// before the loading scene opens.
			if (GameData.Instance.eventoSel.estado != 3)
			{
				float k2gui = 0.9f;
		    	Color b2gui = GUI.backgroundColor;
		    	b2gui.a = k2gui;
		   		GUI.backgroundColor = b2gui;
				if (GUI.Button(new Rect(Screen.width / 10 * 2.4f, Screen.height / 10 * 0.1f,
							Screen.width / 10 * 1.5f, Screen.height / 10 * 0.7f),
		    			"Leave")) 
		    	{
		    		GameData.Instance.userData.playerData.cash = GameData.Instance.userData.playerData.cash - GameData.Instance.eventoSel.custo;
		    		GameData.Instance.SaveData();
		    		Application.LoadLevel("Scene_Loading");
		    	}
		    }
			GUI.contentColor = Color.white;
			
			// The hint compares push with resistencia. At 70, push up to 66.5 shows textureTip3,
			// up to 80.5 shows textureTip2, and above that textureTip1; the last lap always shows
			// textureTipK.
			if (trechoFinal)
			{
				GUI.Button(new Rect(Screen.width / 10 * 9, Screen.height / 10 * 2.00f , Screen.width / 10 * 1, Screen.width / 10 * 2), textureTipK, elementtransp);
			}
			else if (push <= (resistencia - resistencia * 0.05f))
			{
				GUI.Button(new Rect(Screen.width / 10 * 9, Screen.height / 10 * 2.00f , Screen.width / 10 * 1, Screen.width / 10 * 2), textureTip3, elementtransp);
			}
			else if(push <= (resistencia + resistencia * 0.15f))
			{
				GUI.Button(new Rect(Screen.width / 10 * 9, Screen.height / 10 * 2.00f , Screen.width / 10 * 1, Screen.width / 10 * 2), textureTip2, elementtransp);
			}
			else
			{
				GUI.Button(new Rect(Screen.width / 10 * 9, Screen.height / 10 * 2.00f , Screen.width / 10 * 1, Screen.width / 10 * 2), textureTip1, elementtransp);
			}
			
			// The clock runs live until the horse's lap count passes the event's laps, then shows
			// the stored race total.
			if (cavalo.currentLap <= GameData.Instance.eventoSel.voltas)
			{
				
				s = Time.time - timeInicio;
					GUI.BeginGroup(new Rect(Screen.width / 10 * 4.1f, Screen.height / 10 * 0.1f, Screen.width / 10 * 2.8f, Screen.height / 10 * 0.6f));
					GUI.contentColor = Color.black;
					GUI.Label(new Rect(0, 0, Screen.width / 10 * 2.8f, Screen.height / 10 * 0.6f), GameUtil.secondsToTime(s));
					GUI.EndGroup();
			}
			else
			{
					GUI.BeginGroup(new Rect(Screen.width / 10 * 4.1f, Screen.height / 10 * 0.1f, Screen.width / 10 * 2.8f, Screen.height / 10 * 0.6f));
					GUI.contentColor = Color.black;
					GUI.Label(new Rect(0, 0, Screen.width / 10 * 2.8f, Screen.height / 10 * 0.6f), GameUtil.secondsToTime(cavalo.raceSeconds));
					GUI.EndGroup();
			}
			
			if (msgPlayerLeft != String.Empty)
			{
				GUI.contentColor = Color.white;
				GUI.Box(new Rect(Screen.width / 10 * 2.5f, Screen.height / 10 * 8.8f,
						Screen.width / 10 * 5, Screen.height / 10 * 0.8f), msgPlayerLeft);
						
				if (GUI.Button(new Rect(Screen.width / 10 * 6.3f, Screen.height / 10 * 8.8f,
						Screen.width / 10 * 1.1f, Screen.height / 10 * 0.8f),
					"Ok")) 
			    {
      				msgPlayerLeft = String.Empty;
      			}
			}
		
		}
	}
	
	/// <summary>
	/// Steers left 30 per second when already going straight or left, and 60 per second while still
	/// turning right, so counter-steering is quicker. With vdt 10 and a 0.02 s frame, it drops to
	/// 8.8.
	/// </summary>
	public virtual void TurnLeft()
	{
		if (vdt <= 0)
		    vdt = vdt - 30 * Time.deltaTime;
        else
            vdt = vdt - 60 * Time.deltaTime;
	}
	
	/// <summary>
	/// Mirror of TurnLeft: 30 per second when straight or already turning right, 60 per second when
	/// undoing a left turn.
	/// </summary>
	public virtual void TurnRight()
	{
	    if (vdt >= 0)
	         vdt = vdt + 30 * Time.deltaTime;
	    else
	         vdt = vdt + 60 * Time.deltaTime;
	}
	
	/// <summary>
	/// Does nothing once the event is at estado 3. Otherwise the lap time (now minus startTimer) is
	/// added to raceSeconds and the timer restarts. With 3 laps, finishing lap 3 raises currentLap
	/// to 4, which is past the limit, so the horse is reported through CavaloEnd instead of
	/// CavaloCompletaVolta.
	/// </summary>
	public virtual void CompletaVolta()
	{
		if (GameData.Instance.eventoSel.estado == 3)
			return;
		if (cavalo.currentLap <= GameData.Instance.eventoSel.voltas)
		{
			cavalo.LastSeconds = Time.time - cavalo.startTimer;
			cavalo.startTimer = Time.time;
			
			cavalo.raceSeconds = cavalo.raceSeconds + cavalo.LastSeconds;
		}
		
		cavalo.currentLap = cavalo.currentLap  + 1;
		if (cavalo.currentLap > GameData.Instance.eventoSel.voltas)
		{
			GameData.Instance.eventoSel.CavaloEnd(cavalo);
			fim = true;
		}
		else
			GameData.Instance.eventoSel.CavaloCompletaVolta(cavalo);
	    
	}
	
	/// <summary>
	/// Hitting one of the named border objects costs 50 push at once, floored at 0.
	/// </summary>
	public virtual void OnCollisionEnter(Collision colisao)
	{
		if (colisao.gameObject.name == "NurbsCircle_001" ||
		    colisao.gameObject.name == "NurbsCircle_002" ||
		    colisao.gameObject.name == "NurbsCircle_005" ||
		    colisao.gameObject.name == "wall_traning")
		{
			 push = push - 50;
			 if (push < 0)
			 	push = 0;
		}
	}
	
	/// <summary>
	/// Staying against the first two borders keeps draining 50 push per second. Update's clamp
	/// stops it below zero.
	/// </summary>
	public virtual void OnCollisionStay(Collision colisao)
	{
		if (colisao.gameObject.name == "NurbsCircle_001" ||
		    colisao.gameObject.name == "NurbsCircle_002")
		{
			 push = (push - 50 * Time.deltaTime);
		}
	}
	
	/// <summary>
	/// Only the last lap turns the final-stretch hint on. Nothing in this class clears it except
	/// Awake.
	/// </summary>
	public virtual void SetTrechoFinal()
	{
		if (cavalo.currentLap == GameData.Instance.eventoSel.voltas)
			trechoFinal = true;
	}
	
	/// <summary>
	/// Draws, on every OnGUI call while it applies, a panel offering one point as long as the
	/// horse's total is under its maximum and no choice has been made yet. Each attribute is
	/// offered only while its bonus is below the per-attribute cap, and a click adds 1, closes the
	/// panel and saves preferences.
	/// </summary>
	private void DistribiuAtt()
	{
		int w = (int)(Screen.width * 0.60f);
		int h = (int)(Screen.height * 0.6f);
		int att = GameUtil.GetMaxAtt(cavalo);
		int attIndividual = GameUtil.GetMaxAttIndividual(cavalo);
		int attTotal = GameUtil.GetAttTotal(cavalo);
		
		if (attTotal < att && !attSelecionado)
		{
			// Loaded once on first use, then reused.
			if (textureBox3 == null)
				textureBox3 = Resources.Load("Textures/2.0/bgBox03") as Texture2D;
			
			// Centered on screen, shifted 10 pixels right.
			GUI.BeginGroup(new Rect((Screen.width - w) / 2 + 10, (Screen.height - h) / 2, w, h));
			GUI.contentColor = Color.white;
		GUI.DrawTexture(new Rect(0, 0, w, h), textureBox3);
		
		GUI.Label(new Rect(Screen.width * 0.02f, 0, w, Screen.height * 0.07f), "+1 Point. Select the attribute");
			
			if (cavalo.pushPlus < attIndividual)
			{
			if (GUI.Button(new Rect(Screen.width * 0.02f, Screen.height * 0.07f , Screen.width * 0.17f, Screen.height * 0.08f),
	    			"Push")) 
	    	{
	    		cavalo.pushPlus = cavalo.pushPlus + 1;
	    		attSelecionado = true;
	    		GameData.Instance.SavePlayerPrefs();
	    	}
			GUI.Label(new Rect(0.19f * Screen.width, Screen.height * 0.07f, Screen.width * 0.38f, Screen.height * 0.08f), "Improve max speed.");
		}
	    	if (cavalo.vitalidadePlus < attIndividual)
	    	{
			if (GUI.Button(new Rect(Screen.width * 0.02f, Screen.height * 0.16f , Screen.width * 0.17f, Screen.height * 0.08f),
		    			"Vitality")) 
		    {
		    		cavalo.vitalidadePlus = cavalo.vitalidadePlus + 1;
		    		attSelecionado = true;
		    		GameData.Instance.SavePlayerPrefs();
		    }
			GUI.Label(new Rect(0.19f * Screen.width, Screen.height * 0.16f, Screen.width * 0.38f, Screen.height * 0.08f), "Improve Stamina recovery.");
		}
		if (cavalo.resistenciaPlus < attIndividual)
		{
			if (GUI.Button(new Rect(Screen.width * 0.02f, Screen.height * 0.25f , Screen.width * 0.17f, Screen.height * 0.08f),
		    			"Resistance")) 
		    {
		    	cavalo.resistenciaPlus = cavalo.resistenciaPlus + 1;
		    	attSelecionado = true;
		    	GameData.Instance.SavePlayerPrefs();
		    }
			GUI.Label(new Rect(0.19f * Screen.width, Screen.height * 0.25f, Screen.width * 0.38f, Screen.height * 0.08f), "Improve stamina decay");
			}
			GUI.EndGroup();
		}
	}
	
	/// <summary>
	/// Reads the usashader preference into a local, defaulting to 1 when the key is absent.
	/// </summary>
	public virtual void SetShader()
   	{
   		int usashader = 1;
   		if (PlayerPrefs.HasKey("usashader"))
   			usashader = PlayerPrefs.GetInt("usashader");
   	}
   	
   	/// <summary>
   	/// Ignored once the event is at estado 3 and for any alias already recorded. If this horse
   	/// already has a placing, it is sent to CavaloEnd. Otherwise a notice is shown, and the
   	/// participant count drops by one but never below 1.
   	/// </summary>
   	public virtual void PlayerLeft(string aPlayerAlias)
   	{
   		if (GameData.Instance.eventoSel.estado == 3)
   			return;
   		for (int i = 0; i < listaLeft.length; i++)
   		{
   			string str = listaLeft[i] as string;
   			if (str == aPlayerAlias)
   				return;
   		}
   		listaLeft.Add(aPlayerAlias);
   		if (cavalo.posicao > 0)
   			GameData.Instance.eventoSel.CavaloEnd(cavalo);
   		else
   		{
   			msgPlayerLeft = aPlayerAlias + " left the game.";
   			if (GameData.Instance.eventoSel.participantes > 1)
   				GameData.Instance.eventoSel.participantes = GameData.Instance.eventoSel.participantes - 1;
   			msgPlayerLeft = msgPlayerLeft + "remain: " + GameData.Instance.eventoSel.participantes;
   		}
   	}
   	
}
