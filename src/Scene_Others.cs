/*
 * Promotional screen that picks a skin from the GameData display flags, draws a full-screen
 * picture, opens an external link from one button and returns to Scene_Farm from Back.
 */
using System;

using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Scene_Others : MonoBehaviour
{
	public Texture2D someTexture;
	
	public GUISkin customSkin;
	
	public GUISkin customSkin24;
	
	public GUISkin customSkin32;
	
	public Scene_Others()
	{
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void OnGUI()
	{
		if (GameData.Instance.isIpad3)
		{
			GUI.skin = customSkin32;
		}
		else if (GameData.Instance.isRetina)
		{
			GUI.skin = customSkin24;
		}
		else
		{
			GUI.skin = customSkin;
		}
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), someTexture);
		// Button heights are scaled from Screen.width, not height, using the truncated tenth: at
		// 1024 wide the unit is 102, so the height is 91.8.
		if (GUI.Button(new Rect(((Screen.width / 10) * 3.7f), (Screen.height / 10) * 6.5f, (Screen.width / 10) * 2.5f, (Screen.width / 10) * 0.9f), "Get it now!"))
		{
			Application.OpenURL("http://apps.example/app/id000000000");
		}
		if (GUI.Button(new Rect((Screen.width / 10) * 8, ((Screen.height / 10) * 8.4f), (Screen.width / 10) * 1.3f, (Screen.width / 10) * 0.9f), "Back"))
		{
			Application.LoadLevel("Scene_Farm");
		}
	}
	
	public virtual void Main()
	{
	}
	
}
