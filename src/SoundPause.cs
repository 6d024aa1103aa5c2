/*
 * Stops the audio on the GameMusic object, if one exists, as soon as this component wakes.
 */
using UnityEngine;

[System.Serializable]
public class SoundPause : MonoBehaviour {
	
	public void Awake () {
		var gameMusic = GameObject.Find("GameMusic");
		if (gameMusic) gameMusic.audio.Stop();
	}
	public void Update () {
	}
}
