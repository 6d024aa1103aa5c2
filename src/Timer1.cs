/*
 * Holds lap-timing fields and formats a time in seconds as minutes:seconds:milliseconds; the
 * trigger and GUI handlers do nothing.
 */
using UnityEngine;

[System.Serializable]
public class Timer1 : MonoBehaviour {
	public float startTimer;
	public float currentSeconds;
	public int currentlap;
	public float LastSeconds;
	public float BestSeconds;
	public bool corridaIniciada;
	public Font font;

	public void Awake () {
		currentlap=0;
		BestSeconds=999;
		corridaIniciada=false;

	}

	
	public void OnTriggerEnter (Collider car) {
		}

public string secondsToTime (float t) {
    int minutes = (int)Mathf.Floor(t/60);
    int seconds = (int)Mathf.Floor(t-minutes*60);
	
	// The milliseconds come from the whole time: 75.4321 gives 75432 % 1000 = 432, so the result
	// is 01:15:432.
	int ms = (int)(t*1000);
    ms = ms % 1000;


    return minutes.ToString("00")+":"+seconds.ToString("00")+":"+ms.ToString("000");
}

	public void OnTriggerExit (Collider car) {
	}
	
	public void OnGUI() {
	}
}
