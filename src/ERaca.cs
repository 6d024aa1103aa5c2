/*
 * Holds three horse breed names as static strings shared by all callers.
 */
using UnityEngine;

[System.Serializable]
public class ERaca  {

	 [System.NonSerialized]	public static 	  string QUARTER  = "Quarter";
	 [System.NonSerialized]	public static 	  string THOROUGHBRED  = "Thoroughbred";
	 [System.NonSerialized]	public static 	  string ANGLO  = "Anglo Arabian";
	
}
