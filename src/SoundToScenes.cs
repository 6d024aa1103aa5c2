/*
 * Plays this object's audio and keeps the object across scene loads, but only for the first
 * instance that wakes.
 */
using UnityEngine;

[System.Serializable]
public class SoundToScenes : MonoBehaviour {
	[System.NonSerialized]
	static public bool AudioBegin;
	public void Awake () {
		if ( !AudioBegin )
    	{
       		audio.Play();
       		DontDestroyOnLoad(gameObject);
       		AudioBegin = true;
    	}
	}
}
