using UnityEngine;

[System.Serializable]
public class SoundPlay : MonoBehaviour {
	
	public void Awake () {
		var go0 = GameObject.Find("GameMusic");
		if (go0) 
		{
			bool isOn1 = true;
			// Music plays unless the key is stored as exactly 1, so a missing key means on.
			if (PlayerPrefs.HasKey("musicoff"))
			{
				var num1 = PlayerPrefs.GetInt("musicoff");
				if (num1 == 1) isOn1 = false;
			}

			if (isOn1) go0.audio.Play();
		}

	}
	public void Update () {
	}
}
