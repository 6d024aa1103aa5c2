/*
 * Holds the player's profile, created on construction, plus three group-numbered Arrays.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class UserData {
	public PlayerData playerData;
	
	
	public Array cavalosG1Pts;
	public Array cavalosG2Pts;
	public Array cavalosG3Pts;
	
	// Use this for initialization
	public UserData() {
		playerData = new PlayerData();
	}
	
}
