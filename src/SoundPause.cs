using UnityEngine;

[System.Serializable]
public class SoundPause : MonoBehaviour {
	
	public void Awake () {
		// This stops only the first object named GameMusic, and only when it exists.
		var go0 = GameObject.Find("GameMusic");
		if (go0) go0.audio.Stop();
	}
	public void Update () {
	}
}
