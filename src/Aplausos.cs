using UnityEngine;

[System.Serializable]
public class Aplausos : MonoBehaviour {

	public bool played;
	
	// Use this for initialization
	public void Start () {
		played = false;
	}
	
	// Update is called once per frame
	public void Update () {
		// Applause starts at the first arrival. Without an AudioSource, played stays false.
		if(GameData.Instance.eventoSel.ordemChegada.length>0){
			if(!played){
				if(audio!=null){
					audio.Play();
					played = true;
				}
			}
		}
	}
}
