/*
 * Drives one networked racehorse. On the owning client, keyboard, on-screen buttons, touches or
 * tilt set a push value and a turn rate, Update turns push and stamina into forward speed each
 * frame, and OnGUI draws the countdown, bars and hints. Awake adds the instance to
 * GameNetwork.playersConectados and lays out the button rectangles. The Start coroutine loads the
 * player's horse and rolls its stats. Once two players are connected and GameNetwork.estado is 0,
 * Start runs a three-second countdown that sets estado to 1, and Update holds all motion until
 * then. Copies owned by another peer only animate.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class horseNet : MonoBehaviour{

	
    
    public GUISkin customSkin;

    public GUIStyle elementtransp;

    public Texture btnTexture1;
    public Texture btnTexture2;
    public Texture btnTexture3;
    public Texture btnTexture4;
    public Texture btnTextureCam;

    /// <summary>
    /// Turn rate in degrees per second, applied through RotateAround. Input nudges it, and Update
    /// decays it toward 0 and clamps it to ±50.
    /// </summary>
    private float vdt;
    /// <summary>
    /// Last tilt-derived turn rate, which replaces vdt outright when usaACC is 1.
    /// </summary>
    private float vdtAcc;
    /// <summary>
    /// 1 selects tilt steering and hides the left and right buttons; 0 uses the buttons.
    /// </summary>
    private int usaACC;
    private float speed;
    /// <summary>
    /// Update keeps stamina within staminaMin..staminaMax. The stamina bar shows staminaCorrent /
    /// staminaMax.
    /// </summary>
    private float staminaMin = 0.2f;
    private float staminaMax = 1.0f;
    public float staminaCorrent = 1.0f;
    /// <summary>
    /// vital, resistencia and pushMax are replaced in Start by GameData base values and, for the
    /// local horse, scaled further by the horse's stats.
    /// </summary>
    private float vital = 0.8f;
    private float resistencia = 70;
    private float pushMax = 100;
    /// <summary>
    /// Rider effort, raised or lowered at 25 per second by input and clamped to 0..pushMax in
    /// Update.
    /// </summary>
    private float push;

    /// <summary>
    /// iniciado is set once Start has prepared the horse, so Update picks the animation by speed
    /// instead of idling. corridaIniciada latches the first raced frame.
    /// </summary>
    private bool iniciado;
    private bool corridaIniciada;

    private HorseData cavalo;

    private Vector3 direction;

    public int colliderNextId;
    public int colliderLeft;
    /// <summary>
    /// Countdown digit 3, 2, 1, 0, written by Start and read by OnGUI to choose the texture.
    /// </summary>
    public int contagem;

    public int colision2Inc;
    public int colisao2Contador;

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
    /// Stays 0 until speed first exceeds 30. While it is 0 and speed is at most 30, OnGUI shows
    /// textureContagem0.
    /// </summary>
    public int mostrouGo = 0;

    private Rect rectPushUp;
    private Rect rectPushDown;

    private Rect rectLeft;
    
    private Rect rectRight;


    private bool trechoFinal = false;

    public float timeInicio;

    private bool passouControle;

    private bool attSelecionado = false;
    private bool fim = false;

    public GUIStyle estiloText;

    private Vector3 lastPos;
    private Camera camBack;
    private Camera camMain;
    private Rect rectCamBack;
    /// <summary>
    /// Time of the last press of the rear-camera button. Update shows the rear view for 0.25 s
    /// after it.
    /// </summary>
    private float timeCamBack;
    private bool tiltInvertido = false;

    private float timeSendSpeed;

    public void Awake(){
        // Each instance, local or remote, adds one. Start needs a count of at least 2 before it
        // runs the countdown.
        GameNetwork.GetInstance().playersConectados = GameNetwork.GetInstance().playersConectados+ 1;
       useGUILayout = false;

        // Screen.width / 10 is integer division, so on a 1024-wide screen the unit is 102 and this
        // button starts at x = 867. Heights also use the width unit, so the buttons stay square.
        rectPushUp = new Rect(Screen.width / 10 * 8.5f, Screen.height / 10 * 5.2f, Screen.width / 10 * 1.4f, Screen.width / 10 * 1.4f);
        rectPushDown = new Rect(Screen.width / 10 * 0.1f, Screen.height / 10 * 5.2f, Screen.width / 10 * 1.4f, Screen.width / 10 * 1.4f);
        rectLeft = new Rect(Screen.width / 10 * 0, Screen.height / 10 * 7, Screen.width / 10 * 2, Screen.width / 10 * 2);
        rectRight = new Rect(Screen.width / 10 * 8, Screen.height / 10 * 7, Screen.width / 10 * 2, Screen.width / 10 * 2);
        rectCamBack = new Rect(Screen.width / 10 * 7.6f, Screen.height / 10 * 5.6f, Screen.width / 10 * 0.9f, Screen.width / 10 * 0.9f);

        trechoFinal = false;
        attSelecionado = false;
        fim = false;

        if (networkView.isMine){
            GameObject objCamera = GameObject.Find("Main Camera");
            SmoothFollow follow = null;
            if (objCamera != null) follow = (SmoothFollow)objCamera.transform.GetComponent(typeof(SmoothFollow));
        }

        if (!networkView.isMine) {
            // lastPos keeps the starting position of a copy owned by another peer.
            lastPos = new Vector3(transform.position.x,transform.position.y,transform.position.z);
        }
        timeSendSpeed = Time.time;
       
        // The rear camera is optional. Update only swaps cameras when both it and the main camera
        // were found.
        Transform camBackObj = transform.FindChild("CameraBack");
        if (camBackObj != null) camBack = camBackObj.camera;
        camMain = GameObject.Find("Main Camera").transform.camera;
        if (camMain == null) Debug.Log("camera mais nulll");

	}

    
    /// <summary>
    /// Runs as a coroutine so it can wait through the countdown. The stat setup before the first
    /// yield finishes within the first call.
    /// </summary>
    public IEnumerator Start ()
	{
       
        usaACC = GameData.Instance.userData.playerData.usaAcceleromter ;

        // With LandscapeLeft the tilt axis is reversed; Update turns the tilt round with this flag.
        if (Screen.orientation == ScreenOrientation.LandscapeLeft) tiltInvertido = true;

        // Base values from GameData. The owner branch below scales them further.
        vital =  GameData.Instance.vitalidadeBase;
        resistencia =  GameData.Instance.resistenciaBase;
        pushMax =  GameData.Instance.pushMaxBase;

        mostrouGo = 0;
        colision2Inc = -1;
        colisao2Contador = 1;
        passouControle = false;

        
        foreach (AnimationState animState in animation){
		
        	animState.speed = 1.0f;
        	animation.CrossFade("idle");
		}
        
        
        // Without a chosen horse the object is moved up to y = 2000 and iniciado stays false, so
        // it only idles. A remote player's copy runs without the local player's horse data.
        if (GameNetwork.GetInstance().cavaloPlayer == null){
            
            int restartY = 2000;
            Vector3 restartPos = transform.position;
            restartPos.y = restartY;
            transform.position = restartPos;
            
        }else if (!networkView.isMine){
            // Remote copies count as started, so Update plays their gait animation.
            iniciado = true;
        }else{
            cavalo = GameNetwork.GetInstance().cavaloPlayer;
            
            // The coat texture is loaded by the horse's texture name. Horses with a nonzero paiId
            // are textured through GameUtil.SetTextureToHorse2 instead.
            Texture2D textura = (Texture2D)Resources.Load("Textures/Cavalos/" + cavalo.textura, typeof(Texture2D));
            if (cavalo.paiId == 0){
                transform.FindChild("Cylinder_001").renderer.material.mainTexture = textura;
            }else{
                

                GameUtil.SetTextureToHorse2(transform,cavalo);
            }

            // A second material slot, when present, gets the jockey uniform texture chosen by the
            // player.
            if (transform.FindChild("Cylinder_001").renderer.materials.Length > 1){
                int uniforme = GameData.Instance.userData.playerData.uniforme;

                textura = (Texture2D)Resources.Load("Textures/Jokeys/jk0" + uniforme, typeof(Texture2D));
                transform.FindChild("Cylinder_001").renderer.materials[1].mainTexture = textura;
            }
            
            

        
            // Each stat goes through GameUtil.GetValorFromPercent with 100 plus the horse's base
            // and bonus value for that stat.
            vital = GameUtil.GetValorFromPercent(vital, 100 + cavalo.vitalidade + cavalo.vitalidadePlus);
            resistencia = GameUtil.GetValorFromPercent(resistencia, 100 + cavalo.resistencia + cavalo.resistenciaPlus);
            pushMax = GameUtil.GetValorFromPercent(pushMax, 100 + cavalo.push + cavalo.pushPlus);
        
            // Each stat then gets its own random offset, drawn between -7 and 5 and passed through
            // the same helper, so the same horse rolls slightly different stats each race.
            float rand = Random.Range(-7.0f,5.0f);

        
            vital = vital + (GameUtil.GetValorFromPercent(vital, rand));
        
            rand = Random.Range(-7.0f,5.0f);
        
            resistencia = resistencia + (GameUtil.GetValorFromPercent(resistencia, rand));
        
        
        
            rand = Random.Range(-7.0f,5.0f);
        
        
            pushMax = pushMax + (GameUtil.GetValorFromPercent(pushMax, rand));
        
        
        
        
            // Resets lap and timing counters on the shared HorseData before the race.
            colliderNextId = 2;
            colliderLeft = 2;
            cavalo.currentLap = 1;
		
            cavalo.BestSeconds = 999;
            cavalo.currentSeconds = 0;
            cavalo.raceSeconds = 0;
            
            
		
            // A starting push of 25 gives speed 39.5 at full stamina, already above the trot
            // threshold of 30.
            push = 25.0f; 
            iniciado = true;
        }
        
        
        // The countdown runs only when at least two instances exist and the race has not started.
        // Each step plays the ContSoundPIN clip and lowers contagem. Setting estado to 1 releases
        // movement in Update and the full HUD in OnGUI.
        if (GameNetwork.GetInstance().playersConectados >= 2){
            if (GameNetwork.GetInstance().estado == 0){
                contagem = 3;
                yield return new WaitForSeconds(1);
                transform.FindChild("ContSoundPIN").audio.Play();
                contagem = 2;
                yield return new WaitForSeconds(1);
                transform.FindChild("ContSoundPIN").audio.Play();
                contagem = 1;
                yield return new WaitForSeconds(1);
                transform.FindChild("ContSoundPIN").audio.Play();
		        contagem = 0;
            
		   
                GameNetwork.GetInstance().estado = 1;
            }
            yield return 0;
		}


    }

	public void  Update (){
        // Keyboard input for the owner runs before the race gate below, so push can already change
        // during the countdown.
        if (networkView.isMine){
           
            float v = Input.GetAxis("Vertical");
            if (v > 0){
                push += (25.0f * Time.deltaTime);
            }else if (v < 0){
                push -= (25.0f * Time.deltaTime);
            }
            
            v = Input.GetAxis("Horizontal");
            if (v > 0){
                TurnRight();
            }else if (v < 0){
                TurnLeft();
            }

            // Enabled flags are swapped only when the state differs. The rear view holds as long
            // as the button keeps refreshing timeCamBack within 0.25 s.
            if (camBack != null && camMain != null){
                if (Time.time > timeCamBack + 0.25f){
                    if(!camMain.enabled){
                        camBack.enabled = false;
                        camMain.enabled = true;
                    }
                }else{
                    if (!camBack.enabled){
                        camBack.enabled = true;
                        camMain.enabled = false;
                    }
                }
            }
        }


        if (Time.frameCount % 30 == 0) {
            System.GC.Collect();
        }

		if (!iniciado){
			foreach (AnimationState animState in animation){
		
                animState.speed = 1.0f;
                animation.CrossFade("idle");
			}
		}else{
            
            foreach (AnimationState animState in animation){
		
                // Gait follows speed: up to 3 is idle, up to 30 is trot, and above that is run
                // with playback speed speed / 30 * 0.7, so speed 60 plays at 1.4. The gallop and
                // trot sounds are started and stopped to match.
                if (speed <= 3 ){
                    animState.speed = 1.0f;
                    animation.CrossFade("idle");
						
						if (transform.FindChild("GalopeGameObject").audio.isPlaying){
							transform.FindChild("GalopeGameObject").audio.Stop();
						}
						
						if (transform.FindChild("TroteGameObject").audio.isPlaying){
							transform.FindChild("TroteGameObject").audio.Stop();
						}
						
                }else if (speed <= 30){
                    animState.speed = 1.0f;
                    animation.CrossFade("trot");
						
						if (transform.FindChild("GalopeGameObject").audio.isPlaying){
							transform.FindChild("GalopeGameObject").audio.Stop();
						}
						
						if (!transform.FindChild("TroteGameObject").audio.isPlaying){
							transform.FindChild("TroteGameObject").audio.Play();
						}
						
                }else{
					// Marks that the horse has run once, which hides the go texture in OnGUI from
					// then on.
					mostrouGo = 1;
                    animState.speed =  (speed / 30.0f) * 0.7f;
                    animation.CrossFade("run");
						
						if (!transform.FindChild("GalopeGameObject").audio.isPlaying){
								transform.FindChild("GalopeGameObject").audio.Play();
						}
						
						if (transform.FindChild("TroteGameObject").audio.isPlaying){
							transform.FindChild("TroteGameObject").audio.Stop();
						}
                }
                
                
            }

       
           
        
            // Copies owned by another peer stop here with speed fixed at 60. They keep the run
            // animation but are not moved by this script.
            if (!networkView.isMine){
              
                speed = 60;
                return;
                
            }
		
            // No movement while GameNetwork.estado is 0.
            if (GameNetwork.GetInstance().estado == 0) return;
       
            // On the first frame after the countdown, the start time goes to HorseData.startTimer
            // and timeInicio, and the start sound plays.
            if (!corridaIniciada){
                corridaIniciada = true;
            
                cavalo.startTimer = Time.time;
                timeInicio = cavalo.startTimer;
			transform.FindChild("ContSoundPAN").audio.Play();
            }
            
            if (Input.multiTouchEnabled){
            
		    
                // Tilt sets the turn rate directly, 60 degrees per second per unit of x
                // acceleration (reversed in LandscapeLeft), and replaces the decay below.
                if (usaACC == 1){
				    vdtAcc = 60 * Input.acceleration.x * (tiltInvertido ? -1 : 1);
				    vdt = vdtAcc;
			    
                }
		    
            }
			
			
			
            // At full stamina (1) this is push * 1.5 + 2, so push 100 gives 152. At the 0.2
            // minimum, push 100 gives 90 + 12 + 2 = 104.
            speed = ((push * 0.6f) * (staminaMax/10 ) * 15) + ((push * 0.4f) *  (staminaCorrent/10) * 15) + 2;
            					
			
            direction = transform.forward * Time.deltaTime * speed;
			
            // Rotation uses the current vdt before the decay and clamps below, so this frame's
            // input takes effect at once.
            transform.RotateAround (transform.position, Vector3.up, vdt * Time.deltaTime);
            transform.Translate(direction,Space.World);
            
            
            // Without input, vdt returns toward 0 at 20 degrees per second each second and stops
            // at 0 rather than crossing it.
            if (vdt < 0){
                vdt += 20 * Time.deltaTime;
                if (vdt > 0) vdt = 0;
            }
            
            if (vdt > 0){
                vdt -= 20 * Time.deltaTime;
                if (vdt < 0) vdt = 0;
            }
			
			//cansacao changes
            
            
            float percentCansa = 0;
            float valor = 0;
            
            
            // At or above resistencia, stamina drains and push sinks by 1 per second. With push
            // 100, resistencia 70 and vital 0.8, the drain is 30 * 0.2 * 0.002 = 0.012 per second.
            if (push >= resistencia){
                percentCansa = (1.0f - vital);
                valor = (push - resistencia) * percentCansa * 0.002f;
                
                staminaCorrent -= valor * Time.deltaTime;


                push -= (1.0f * Time.deltaTime);

            }
            
            // Below resistencia, stamina recovers. With push 25, resistencia 70 and vital 0.8, the
            // gain is 45 * 0.8 * 0.002 = 0.072 per second. This check sees push after the drop
            // above, so a push just at resistencia can drain and recover in the same frame.
            if (push < resistencia){
                percentCansa =  vital;
                valor = (resistencia - push) * percentCansa * 0.002f;
                staminaCorrent += valor * Time.deltaTime;
            }
            
            // The clamps come last, after movement and fatigue: turn rate to ±50, push to
            // 0..pushMax, and stamina to staminaMin..staminaMax.
            if (vdt >= 50){
                vdt = 50;
            }
            
            if (vdt <= -50){
                vdt = -50;
            }
            
            
            if (push >= pushMax){
                push = pushMax;		
            }
            
            if (push <= 0 ){
                push = 0;
            }
			
            if (staminaCorrent > staminaMax){
                staminaCorrent = staminaMax;	
			
            }
			
            if (staminaCorrent < staminaMin){
                staminaCorrent = staminaMin;	
			}
		
		}
		
    }
    
    /// <summary>
    /// Only the owner draws. While estado is 0, it shows the countdown digit and the buttons, then
    /// returns.
    /// </summary>
    public void OnGUI(){

		if (!networkView.isMine){
			return;
			
		}
        if (GameNetwork.GetInstance().estado == 0){
            if (contagem == 3){
                GUI.DrawTexture(new Rect(Screen.width * 0.3f,Screen.height * 0.4f,Screen.width * 0.4f, Screen.height * 0.2f),textureContagem3);

            }else if (contagem == 2){
                
                GUI.DrawTexture(new Rect(Screen.width * 0.3f,Screen.height * 0.4f,Screen.width * 0.4f, Screen.height * 0.2f),textureContagem2);

            }else if (contagem == 1){
                GUI.DrawTexture(new Rect(Screen.width * 0.3f,Screen.height * 0.4f,Screen.width * 0.4f, Screen.height * 0.2f),textureContagem1);
            }
            
			// These RepeatButton results are ignored, so presses during the countdown do nothing.
			GUI.RepeatButton(rectPushUp, btnTexture1,elementtransp);
			GUI.RepeatButton(rectPushDown, btnTexture2,elementtransp);


            if (usaACC == 0){
                GUI.RepeatButton (rectLeft, btnTexture3, elementtransp);
                GUI.RepeatButton(rectRight, btnTexture4,elementtransp);
            }

            return;
        }



		if (speed <= 30 && mostrouGo == 0){
			
			
            GUI.DrawTexture(new Rect(Screen.width * 0.4f,Screen.height * 0.4f,Screen.width * 0.2f, Screen.height * 0.2f),textureContagem0);
			
			
		}
			
			

		// Without multi-touch, the GUI buttons act directly. With it, the buttons are drawn as
		// plain textures and each touch is hit-tested by hand.
		if (!Input.multiTouchEnabled){
			if (GUI.RepeatButton (rectPushUp, btnTexture1,elementtransp)){
				push += (25.0f * Time.deltaTime);
			}
			
			if (GUI.RepeatButton(rectPushDown, btnTexture2,elementtransp)){
				push -=  (25.0f * Time.deltaTime);
			}
			
			if (GUI.RepeatButton (rectLeft, btnTexture3, elementtransp)) {
				TurnLeft();
			}
			
			if (GUI.RepeatButton(rectRight, btnTexture4,elementtransp)){
				TurnRight();
			}

            if (GUI.RepeatButton(rectCamBack, btnTextureCam,elementtransp)){
                timeCamBack = Time.time;
            }
		}else{
			GUI.DrawTexture(rectPushUp, btnTexture1,ScaleMode.StretchToFill, true);
			
			GUI.DrawTexture(rectPushDown, btnTexture2,ScaleMode.StretchToFill, true);
			
			if (usaACC == 0){
				GUI.DrawTexture(rectLeft, btnTexture3,ScaleMode.StretchToFill, true);
				
				GUI.DrawTexture(rectRight, btnTexture4,ScaleMode.StretchToFill, true);
			}
            
            GUI.DrawTexture(rectCamBack,btnTextureCam,ScaleMode.StretchToFill,true);
			
			
			foreach (Touch toque in Input.touches) {
				// Touch positions use a bottom-left origin and GUI rects a top-left one, so each
				// rect is tested against both the raw point and the y-flipped point.
				Vector2 playerTouch = new Vector2(toque.position.x, Screen.height - toque.position.y);
				
				if (rectPushUp.Contains(toque.position) ||
					rectPushUp.Contains(playerTouch)){
					push += (25.0f * Time.deltaTime);
				}

				
				if (rectPushDown.Contains(toque.position) ||
					rectPushDown.Contains(playerTouch)){
					
					push -=  (25.0f * Time.deltaTime);
					
				}
				
				if (usaACC == 0){
					if (rectLeft.Contains(toque.position) ||
						rectLeft.Contains(playerTouch)){
						TurnLeft();
						
					}
					
					if (rectRight.Contains(toque.position) ||
						rectRight.Contains(playerTouch)){
						TurnRight();
						
					}
				}

                if (rectCamBack.Contains(toque.position) ||
                    rectCamBack.Contains(playerTouch)){
                    timeCamBack = Time.time;
                }
				
				
			}
			
		}

        // The bars sit in the top right. Their sizes again use the integer Screen.width / 10 unit.
        float _width = Screen.width / 10 * 3.5f;
        float _height = Screen.height / 10 * 0.5f;
       
        float barWid;
        GUI.BeginGroup(new Rect (Screen.width / 10 * 6.4f, Screen.height / 10 * 0.1f, _width, _height));
        GUI.Box (new Rect (0,0, _width / 10 * 10, _height), string.Empty);
        GUI.Label(new Rect (0,0, _width / 10 * 3, _height),"Stamina:");
        barWid = _width / 10 * 7;
        GUI.Box(new Rect(_width / 10 * 3, 0, barWid, _height), string.Empty);
        // The fill is staminaCorrent / staminaMax of the bar, so the 0.2 minimum still shows a
        // fifth.
        GUI.Box(new Rect(_width / 10 * 3, 0, (staminaCorrent / staminaMax) * barWid, _height), string.Empty, estiloBarra1); 
        GUI.EndGroup();
        
        _width = Screen.width / 10 * 3.5f;
        _height = Screen.height / 10 * 0.5f;
        
        GUI.BeginGroup(new Rect (Screen.width / 10 * 6.4f, Screen.height / 10 * 0.7f, _width, _height));
        GUI.Box (new Rect (0,0, _width / 10 * 10, _height), string.Empty);
        GUI.Label(new Rect (0,0, _width / 10 * 3, _height),"Speed:");
        barWid = _width / 10 * 7;
        GUI.Box(new Rect(_width / 10 * 3, 0, barWid, _height), string.Empty);
        // A full bar means speed 150. Push 100 at full stamina gives 152, which fills slightly
        // past the end.
        GUI.Box(new Rect(_width / 10 * 3, 0, (speed / 150.0f) * barWid, _height), string.Empty, estiloBarra1); 
        GUI.EndGroup();


        float aalpha = 0.9f;
        Color tempColor = GUI.backgroundColor;
        tempColor.a = aalpha;
        GUI.backgroundColor = tempColor;
        // Leave disconnects with a 200 ms timeout if connected, then loads the loading scene.
        if (GUI.Button(new Rect(Screen.width / 10 * 2.4f, Screen.height / 10 * 2.1f, Screen.width / 10 * 1.5f, Screen.height / 10 * 0.7f), "Leave")) {		
			
			if (Network.peerType != NetworkPeerType.Disconnected){
				Network.Disconnect(200);
			}
			Application.LoadLevel("Scene_Loading");
		}
		GUI.contentColor = Color.white;

        // The hint texture follows push against resistencia. With resistencia 70, push up to 66.5
        // shows textureTip3, up to 80.5 shows textureTip2, and above that shows textureTip1. When
        // trechoFinal is set, textureTipK overrides all of them.
        if (trechoFinal){
                       
            GUI.Button(new Rect(Screen.width / 10 * 9, Screen.height / 10 * 2, Screen.width / 10 * 1, Screen.width /10 * 2), textureTipK, elementtransp);
        }else if (push <= (resistencia - ((resistencia * 0.05f)))){
            GUI.Button(new Rect(Screen.width / 10 * 9, Screen.height / 10 * 2, Screen.width / 10 * 1, Screen.width /10 * 2), textureTip3, elementtransp);
        }else if (push <= (resistencia + ((resistencia * 0.15f)))){
            GUI.Button(new Rect(Screen.width / 10 * 9, Screen.height / 10 * 2, Screen.width / 10 * 1, Screen.width /10 * 2), textureTip2, elementtransp);
        }else{
            
            GUI.Button(new Rect(Screen.width / 10 * 9, Screen.height / 10 * 2, Screen.width / 10 * 1, Screen.width /10 * 2), textureTip1, elementtransp);
        }
	
	}
    
    /// <summary>
    /// Turning against the current direction changes vdt at 60 per second, and turning further the
    /// same way at 30, so reversing is twice as fast. TurnRight mirrors this.
    /// </summary>
    public void TurnLeft(){
        if (vdt > 0){
            vdt -= (60 * Time.deltaTime);
        }else{
            vdt -= (30 * Time.deltaTime);
        }
        
    }
    
    public void TurnRight(){
        if (vdt < 0){
            vdt += (60 * Time.deltaTime);
        }else{
            vdt += (30 * Time.deltaTime);
        }
        
    }

    /// <summary>
    /// On the owner's copy, hitting one of the named obstacles costs 50 push at once, clamped at 0.
    /// </summary>
    public void OnCollisionEnter(Collision colisao) {


        if (!networkView.isMine) return;
        if (colisao.gameObject.name == "NurbsCircle_001" || colisao.gameObject.name == "NurbsCircle_002" || colisao.gameObject.name == "NurbsCircle_005"
            || colisao.gameObject.name == "wall_traning") {

            push -= 50;
            if (push < 0) push = 0;

        }
    }

    /// <summary>
    /// Staying in contact with the first two of those obstacles drains 50 push per second. Update's
    /// clamp keeps push from going below 0.
    /// </summary>
    public void OnCollisionStay(Collision colisao) {
        if (!networkView.isMine) return;
        if (colisao.gameObject.name == "NurbsCircle_001" || colisao.gameObject.name == "NurbsCircle_002") push -= (50 * Time.deltaTime);
    }

    /// <summary>
    /// RPC that sets speed only on copies owned by another peer.
    /// </summary>
    [RPC]
    public void ApplySpeed(float aSpeed) {
        if (!networkView.isMine) {
            speed = aSpeed;
        }
    }
}
