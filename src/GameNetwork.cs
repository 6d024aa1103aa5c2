/*
 * Holds a lazily created shared instance with the player's horse, a state code and a
 * connected-player count.
 */
using System;
using UnityEngine;

[Serializable]
public class GameNetwork{
	[NonSerialized] public static GameNetwork Instance;
	
	public HorseData cavaloPlayer;

	public int estado;
	public int playersConectados;
	
	
	public GameNetwork (){
	}
	
	public static GameNetwork GetInstance (){
		if (Instance==null) Instance = new GameNetwork();
		return Instance;
	}
}
