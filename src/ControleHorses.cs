/*
 * Spawns the race field once, on the first Update. Each AI horse is loaded from the "Prefabs/AI"
 * resource and placed at a fixed x from arPosX, with its loop index given to its AICavalo. The
 * player horse is a "PlayerW" or "Player" prefab chosen by gender and renamed "HorsePlayerRT". In
 * training mode (fluxoEstado 0) the field has one AI horse, and otherwise seven.
 */
using UnityEngine;

[System.Serializable]
public class ControleHorses : MonoBehaviour {
	
	/// <summary>
	/// Seven lane positions, one per AI index; the player's x of 454.3123 lies between arPosX[2]
	/// and arPosX[3].
	/// </summary>
	private float[] arPosX = new float[]{424.465f, 440.0721f, 446.9177f, 461.463f, 469.0087f, 482.1331f, 491.2486f};
	private float posY = -5.791538f;
	private float posZ = -5;
	private float posXPlayer = 454.3123f;
	
	private bool flagCria = false;
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// CriaHorses sets flagCria first, so the spawn runs only once per component.
		if (flagCria == false) CriaHorses();
	}
	
	private void CriaHorses() {
		flagCria = true;
		GameObject prefabs = null;
		
		GameObject obj = null;
		AICavalo aiObj = null;
		GameObject player = null;
		
		//Quando eh treino
		if (GameData.Instance.fluxoEstado == 0) {
			
			prefabs = (GameObject) Resources.Load("Prefabs/AI");
			// A bound of 1 uses only arPosX[0] for the single training opponent.
			for (int i=0; i < 1; i++) {
				obj = (GameObject) Instantiate(prefabs, new Vector3(arPosX[i], posY, posZ), Quaternion.identity);
				aiObj = (AICavalo) obj.GetComponent(typeof(AICavalo));
				if (aiObj != null) aiObj.index = i;
				
			}
			if (GameData.Instance.userData.playerData.genero == 1) {
				prefabs = (GameObject) Resources.Load("PlayerW");
			} else {
				prefabs = (GameObject) Resources.Load("Player");
			}
			player = (GameObject) Instantiate(prefabs, new Vector3(posXPlayer, posY, posZ), Quaternion.identity);
			player.name = "HorsePlayerRT";
			
		} else {
			prefabs = (GameObject) Resources.Load("Prefabs/AI");
			// The loop bound must not exceed the seven entries in arPosX.
			for (int i=0; i < 7; i++) {
				obj = (GameObject) Instantiate(prefabs, new Vector3(arPosX[i], posY, posZ), Quaternion.identity);
				aiObj = (AICavalo) obj.GetComponent(typeof(AICavalo));
				if (aiObj != null) aiObj.index = i;
				
			}
			if (GameData.Instance.userData.playerData.genero == 1) {
				prefabs = (GameObject) Resources.Load("PlayerW");
			} else {
				prefabs = (GameObject) Resources.Load("Player");
			}
			player = (GameObject) Instantiate(prefabs, new Vector3(posXPlayer, posY, posZ), Quaternion.identity);
			player.name = "HorsePlayerRT";
		}
	}
}
