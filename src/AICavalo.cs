/*
 * Runs one AI racehorse. Start takes base stats from GameData and scales them by the selected
 * event's HorseData at this index. If the event has no horse at that index, it parks this horse at
 * y 2000. Each Update plays an animation that matches the speed. While the event state is nonzero,
 * Update also steers toward an offset waypoint, balances push against stamina, moves forward and
 * watches the finish cube. CompletaVolta writes lap times into the shared HorseData and reports
 * the lap or the finish to the event.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class AICavalo : MonoBehaviour {
	/// <summary>
	/// Selects the entry in the event's cavalos and uniformes lists; an index past the end of
	/// cavalos leaves iniciado false and the horse hidden.
	/// </summary>
	public int index;
	
	public Texture btnTexture;
	
	public float vdt;
	public float speed;
	public float staminaMin = 0.2f;
	public float staminaMax = 1f;
	public float staminaCorrent = 1f;
	public float vital = 0.8f;
	public float resistencia = 70;
	public float pushMax = 100;
	public float push;

	private GameObject waypointContainer;
	private Array waypoints;
	private int currentWaypoint;
	private Vector3 direction;
	private Vector3 targetPoint;
	private float RotationValue;
	private int volta = 1;
	private float randWay;

	private bool iniciado;
	private bool corridaIniciada;
	private HorseData cavalo; 
	
	private int estado = 0;


	private bool emiteOn;
	
	private Transform chegadaGameObject;
	public bool passouControle;
	public bool recuperando;
	
	private int uniforme;	

	public void Awake() {
		if(transform.FindChild("Particle System")!=null) transform.FindChild("Particle System").particleEmitter.emit = false;
		emiteOn = false;
		SetShader();
	}
	
	// Use this for initialization
	public void Start () {
		// These GameData values replace the inspector defaults before they are scaled by the
		// horse's percentages below.
		vital = GameData.Instance.vitalidadeBase;
		resistencia = GameData.Instance.resistenciaBase;
		pushMax = GameData.Instance.pushMaxBase;
		passouControle = false;
		recuperando = false;
		// Every animation state gets its own random speed from 0.2 to 1.3, and CrossFade("idle")
		// runs once for each state.
		foreach(AnimationState state in animation){
			state.speed = Random.Range(0.2f, 1.3f);
			animation.CrossFade("idle");		 
		}

		waypointContainer = GameObject.Find("Waypoints");
		GameObject objetoChegada = GameObject.Find("CubeEnd");
		if(objetoChegada!=null) chegadaGameObject = objetoChegada.transform;

		// With no horse for this index, iniciado stays false, so Update keeps the horse at y 2000
		// and skips all race logic.
		if(index>GameData.Instance.eventoSel.cavalos.length-1){
			Vector3 posicao = transform.position;
			posicao.y = 2000;
			transform.position = posicao;
		}else{
			cavalo = GameData.Instance.eventoSel.cavalos[index] as HorseData;
			uniforme = System.Convert.ToInt32(GameData.Instance.eventoSel.uniformes[index]);
			GameUtil.SetTexturesToHorses2(transform, cavalo.textureMainId, cavalo.textureDetId, cavalo.textureCrinaId);	
			GameUtil.SetTextureToJokey(transform, uniforme, true);
		
			vital = GameUtil.GetValorFromPercent(vital, 100+cavalo.vitalidade+cavalo.vitalidadePlus);
			resistencia = GameUtil.GetValorFromPercent(resistencia, 100+cavalo.resistencia+cavalo.resistenciaPlus);
			pushMax = GameUtil.GetValorFromPercent(pushMax, 100+cavalo.push+cavalo.pushPlus);
		
			vital -= GameUtil.GetValorFromPercent(vital, 10);
			vital += 0.05f;
		
			resistencia -= GameUtil.GetValorFromPercent(resistencia, 10);
			resistencia += 5;
		
			pushMax -= GameUtil.GetValorFromPercent(pushMax, 12);
			pushMax += 8;
		
		
			// Integer Random.Range excludes the max. Vital varies by -6..6 percent, or by -2..8
			// when cavalo.valor is over 1000. Resistencia and pushMax vary by -6..5.
			float cg = Random.Range(-6,7);
			if(cavalo.valor > 1000)
				cg = Random.Range(-2,9);
			
			
			vital += GameUtil.GetValorFromPercent(vital, cg);
			cg = Random.Range(-6,6);
			resistencia += GameUtil.GetValorFromPercent(resistencia, cg);
			cg = Random.Range(-6,6);
			pushMax += GameUtil.GetValorFromPercent(pushMax, cg);
			
			// Resets the lap and timing fields on the shared HorseData; BestSeconds starts at 999.
			cavalo.currentLap = 1;
			cavalo.BestSeconds = 999;
			cavalo.currentSeconds = 0;
			cavalo.raceSeconds = 0;
			estado = 0;
			push = 28;
			iniciado = true;
		}
		
		randWay = 0;
		GetWaypoints();
		GetWayPointRandomPosition();
		
		if (rigidbody)
			rigidbody.freezeRotation = true;
	}

	public void Update () {
		
		
		// Scene lookups repeat every frame while they are still null.
		if(waypointContainer ==null)	waypointContainer = GameObject.Find("Waypoints");
		
		if(chegadaGameObject==null){
			GameObject objetoChegada = GameObject.Find("CubeEnd");
			if(objetoChegada!=null) chegadaGameObject = objetoChegada.transform;
		}

		if(waypoints.length<1){
			GetWaypoints();
			GetWayPointRandomPosition();
		}

		// This stays 0 outside the race. During the race it is 999, so the late sprint below can
		// only happen on the final lap.
		int lastRoundWayPoint=0;
		
		if(!iniciado){
			
			Vector3 posicao = transform.position;
			posicao.y = 2000;
			transform.position = posicao;
			
		}
		else{
			
			// Speed up to 1 plays idle and up to 30 plays trot. Above 30 it plays run with a
			// scaled rate; at speed 40 that is 40/32*0.5+0.4 = 1.025. Audio is started only in the
			// run branch.
			if(speed<=1){
				animation["idle"].speed = Random.Range(0.2f, 1.3f);
				animation.CrossFade("idle");
			}
			else if(speed<=30){
				animation["trot"].speed = 1;
				animation.CrossFade("trot");
			}
			else{
				animation["run"].speed = (speed/32)*0.5f + 0.4f;
			

				animation.CrossFade("run");
				
				if(!audio.isPlaying)
					audio.Play();
			}
			

			
			// The first frame with a nonzero event state sets startTimer, which CompletaVolta uses
			// to time the first lap.
			if(GameData.Instance.eventoSel.estado!=0){
				
				if(!corridaIniciada){
					corridaIniciada = true;
					cavalo.startTimer = Time.time;
				}
				
				// This cap reaches push through the clamp below.
				if(GameData.Instance.eventoSel.estado == 3)
					pushMax = 25;
				
				NavigateTowardsWaypoint();
				
				float ressRandom = 0;
				// On the last lap the threshold is the waypoint count minus 7..12, rolled again
				// every frame. With 40 waypoints it falls between 28 and 33.
				lastRoundWayPoint = 999;
				if(cavalo.currentLap ==GameData.Instance.eventoSel.voltas)
					lastRoundWayPoint = waypoints.length-Random.Range(7, 13);
				
				if(currentWaypoint>lastRoundWayPoint){
					push+= 25 * Time.deltaTime;
				}
				
				// Push has hysteresis. With resistencia 70, push rises 25/s until it reaches 73.5.
				// It then drains 4/s, with recuperando set, until it drops below 69.3, and then it
				// rises again.
				if(recuperando){
					ressRandom = resistencia-resistencia*0.01f;
				}else{
					ressRandom = resistencia+resistencia*0.05f;
				}
				if(push < ressRandom){
					push+= 25 * Time.deltaTime;
					recuperando = false;
				}else{
					push-=4 * Time.deltaTime;
					
					recuperando = true;
				}
				
				
				if(push > pushMax)
					push = pushMax;
				
				// This reduces to push*0.9*staminaMax + push*0.6*staminaCorrent + 2 or 3. At push
				// 28 and full stamina that is about 44, or 40 after the 0.9 scale.
				speed = (push * 0.6f  *(((staminaMax/100)*10)*15)) + (push * 0.4f * (((staminaCorrent/100)*10)*15))  + Random.Range(2, 4); 
				
				speed*=0.9f;
				
				// Only an exact zero push stops the horse.
				if(push == 0)
					speed = 0;
				
				// Speed is in units per second along the facing direction, in world space.
				direction = transform.forward * Time.deltaTime * speed;
				transform.Translate(direction, Space.World);
				
				
				// While push is at or above resistencia, push drops a further 2/s and stamina
				// drains by (push-resistencia)*(1-vital)*0.002 per second. For push 80,
				// resistencia 70 and vital 0.8 that is 0.004/s. Below resistencia, stamina regains
				// (resistencia-push)*vital*0.002 per second. Stamina is then clamped to
				// [staminaMin, staminaMax].
				float stmReduce =0;
				float melhoria =0;
				if(push>=resistencia){
					melhoria =  1 -vital;
					stmReduce = (((push-resistencia) * melhoria)*0.002f);
					staminaCorrent -= stmReduce * Time.deltaTime;
					push-= (2) * Time.deltaTime;
				}
				
				if(push<resistencia){
					melhoria =  vital;
					stmReduce = (((resistencia-push) * melhoria)*0.002f);
					staminaCorrent += stmReduce* Time.deltaTime;
				}
				
				if(staminaCorrent >staminaMax)
					staminaCorrent = staminaMax;
				
				if(staminaCorrent <staminaMin)
					staminaCorrent = staminaMin;
				
				
				// Turns on the dust emitter once the race logic starts.
				if(!emiteOn){
					if(transform.FindChild("Particle System")!=null){
						transform.FindChild("Particle System").particleEmitter.emit = true;
						emiteOn = true;
					}
				}
				
				
				
				// Two-stage latch. passouControle is set once z reaches CubeEnd's z with x at
				// least CubeEnd's x minus 100. The lap counts only when the horse later returns to
				// z and x at or below CubeEnd, so each pass counts once.
				if(passouControle){
				
					if((transform.position.z <= chegadaGameObject.position.z)){
						if(transform.position.x <= chegadaGameObject.position.x){
							passouControle = false;
							CompletaVolta();
						}
					}
					
				}else{
					
					if((transform.position.z >= chegadaGameObject.position.z)){
						if(transform.position.x >= chegadaGameObject.position.x-100)
							passouControle = true;
					}
				}
			
			}
		}
	}
	
	/// <summary>
	/// Child order under Waypoints defines the route order.
	/// </summary>
	public void GetWaypoints(){
		waypoints = new Array();
		int childQty = waypointContainer.transform.childCount;
		for(int i = 0;i<childQty; i++){
			Transform child = waypointContainer.transform.GetChild(i);
			waypoints.Push(child);
		}
	}
	
	public void GetWayPointRandomPosition(){
		Transform tmpCurrentWaypoint = (waypoints[currentWaypoint] as  Transform);
		targetPoint = new Vector3 (tmpCurrentWaypoint.position.x, tmpCurrentWaypoint.position.y, tmpCurrentWaypoint.position.z);
		
		// dir points horizontally from the waypoint toward the world origin; fwd is its unit
		// vector.
		Vector3 myself = new Vector3 (0, 0, 0);
		Vector3 dir = myself - targetPoint;
		dir.y =0;
		float curDistance = dir.magnitude;
		Vector3 fwd =  dir / curDistance;
		
		// On the first two waypoints of lap one, the target takes the horse's own x or z, chosen
		// by the rotation.y test, so it keeps its starting line. randWay is then set to a random
		// offset from 18.1 to 43 for later waypoints.
		if(volta==1 && currentWaypoint<2){
			if(transform.rotation.y < -45 || transform.rotation.y >= 45){
				randWay = transform.position.x-targetPoint.x;
				targetPoint.x = targetPoint.x + randWay;
				
			}else{
				randWay =  transform.position.z-targetPoint.z;
				targetPoint.z = targetPoint.z  + randWay;
			}
			randWay =  Random.Range(18.1f, 43);
		}else{
			
			// Later targets are moved randWay units from the waypoint toward the origin.
			targetPoint += fwd * randWay;
		}
		
		// Random.Range(1,10) yields 1..9, so 5 rolls in 9 nudge randWay by -2.1..3.1, clamped to
		// 18.1..42.
		if(Random.Range(1, 10)>4){
			randWay +=  Random.Range(-2.1f, 3.1f);
			if(randWay>42)
				randWay = 42;
			if(randWay<18.1)
				randWay = 18.1f;
		}
	}
	
	/// <summary>
	/// Variant that offsets the target along x by a randWay kept in -40..10, with the same
	/// first-waypoint lane handling.
	/// </summary>
	public void OldGetWayPointRandomPosition(){
		Transform tmpCurrentWaypoint = (waypoints[currentWaypoint] as  Transform);
		targetPoint = new Vector3 (tmpCurrentWaypoint.position.x, tmpCurrentWaypoint.position.y, tmpCurrentWaypoint.position.z);
		
		if(transform.rotation.y >= -45 && transform.rotation.y < 45){
			if(volta==1 && currentWaypoint==0){
				randWay = transform.position.x-targetPoint.x;
				targetPoint.x = targetPoint.x + randWay;
			}else{
				targetPoint.x = targetPoint.x  + randWay;
			}
		}else{
			if(volta==1 && currentWaypoint==0){
				randWay =  transform.position.z-targetPoint.z;
				targetPoint.z = targetPoint.z + randWay;
			}else{
				targetPoint.x = targetPoint.x  + randWay;
			}
		}
		
		if(Random.Range(1, 10)>2){
			randWay +=  Random.Range(-6, 2);
			if(randWay>10)
				randWay = 10;
			if(randWay<-40)
				randWay = -40;
		}
	}
	
	public void NavigateTowardsWaypoint(){
		// Turns toward the target with a Slerp factor of twice deltaTime.
		Quaternion targetRotation = Quaternion.LookRotation(targetPoint - transform.position, Vector3.up);
        transform.rotation = Quaternion.Slerp(transform.rotation,
                		              targetRotation, 
                        		      Time.deltaTime * 2);
        
        float distancia =  Vector3.Distance(targetPoint, transform.position);
		// Within 20 units the index advances. Wrapping past the last waypoint resets it to 0 and
		// increments volta, which ends the first-lap lane handling.
		if(distancia<=20){
            
			
			currentWaypoint++;
			if(currentWaypoint >= waypoints.length){
				currentWaypoint = 0;
				volta++;
			}
			GetWayPointRandomPosition();
		}
	}

	public void SetStarttimeToTest(float aSt){
		cavalo.startTimer = aSt;
	}
	
	public void CompletaVolta(){
		// estado 3 means this horse has finished, so later crossings are ignored.
		if(estado==3) return;
		// The lap time is now minus startTimer; the timer restarts and raceSeconds adds up the
		// laps.
		if(cavalo.currentLap <= GameData.Instance.eventoSel.voltas){
			cavalo.LastSeconds = Time.time - cavalo.startTimer;
			cavalo.startTimer = Time.time;
			cavalo.raceSeconds +=  cavalo.LastSeconds;
		}
		
		cavalo.currentLap++;
		
		// With voltas 2, the second crossing makes currentLap 3, which calls CavaloEnd; earlier
		// crossings call CavaloCompletaVolta.
		if(cavalo.currentLap >GameData.Instance.eventoSel.voltas ){
			estado  =3;
			GameData.Instance.eventoSel.CavaloEnd(cavalo);
		}else{
			GameData.Instance.eventoSel.CavaloCompletaVolta(cavalo);
		}
		
	}
	
	public void SetShader(){
	}
}
