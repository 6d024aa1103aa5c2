/*
 * Plays the audio on the GameMusic object when this component wakes, unless the saved musicoff
 * preference is 1.
 */
using UnityEngine;

[System.Serializable]
public class SoundPlay : MonoBehaviour {
	
	public void Awake () {
		var gameMusic = GameObject.Find("GameMusic");
		if (gameMusic) 
		{
			bool isOn = true;
			if (PlayerPrefs.HasKey("musicoff"))
			{
				var musicoff = PlayerPrefs.GetInt("musicoff");
				// A missing key or any other saved value leaves the music on.
				if (musicoff == 1) isOn = false;
			}

			if (isOn) gameMusic.audio.Play();
		}

	}
	public void Update () {
	}
}
