/*
 * Main menu built with immediate-mode GUI. It picks a skin from the GameData display flags, draws
 * a background, and draws a group of buttons on the right half of the screen. Each of those
 * buttons plays the attached AudioSource and loads another scene. Training, Racing Event and
 * Multiplayer first store 0, 1 or 2 in GameData.fluxoEstado before loading, and that value stays
 * in GameData after the scene changes. Start only enables both landscape autorotation directions.
 */
using System;

using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Scene_Menu : MonoBehaviour
{
	public GUIStyle guibtn;
	
	public GUIStyle guibtn2;
	
	public GUISkin customSkin;
	
	public Texture2D someTexture;
	
	public Texture2D btndel;
	
	public Texture2D btnmais;
	
	public Texture2D btnsetaL;
	
	public Texture2D btnsetaR;
	
	public Texture2D gc;
	
	public Texture2D uniform;
	
	public GUISkin customSkin24;
	
	public GUISkin customSkin32;
	
	public Scene_Menu()
	{
	}
	
	public virtual void Start()
	{
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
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
		// Screen.width / 10 is integer division, so the layout unit is truncated: at 1024 wide the
		// unit is 102, which puts the group's left edge at 530.4 with a width of 408. Buttons
		// inside the group use coordinates relative to the group.
		GUI.BeginGroup(new Rect((Screen.width / 10) * 5.2f, (Screen.height / 10) * 2.4f, (Screen.width / 10) * 4, (Screen.height / 10) * 8));
		if (GUI.Button(new Rect((Screen.width / 10) * 0, (Screen.height / 10) * 0, (Screen.width / 10) * 4, (Screen.height / 10) * 1), "Stable "))
		{
			audio.Play();
			Application.LoadLevel("Scene_Stable");
		}
		if (GUI.Button(new Rect((Screen.width / 10) * 0, (Screen.height / 10) * 1, (Screen.width / 10) * 4, (Screen.height / 10) * 1), "Buy Horse"))
		{
			audio.Play();
			Application.LoadLevel("Scene_Purchase");
		}
		if (GUI.Button(new Rect((Screen.width / 10) * 0, (Screen.height / 10) * 2, (Screen.width / 10) * 4, (Screen.height / 10) * 1), "Horse Ranking"))
		{
			audio.Play();
			Application.LoadLevel("Scene_Ranking");
		}
		if (GUI.Button(new Rect((Screen.width / 10) * 0, (Screen.height / 10) * 3, (Screen.width / 10) * 4, (Screen.height / 10) * 1), "Profile"))
		{
			audio.Play();
			Application.LoadLevel("Scene_SelChar");
		}
		if (GUI.Button(new Rect((Screen.width / 10) * 0, (Screen.height / 10) * 4, (Screen.width / 10) * 4, (Screen.height / 10) * 1), "Training"))
		{
			audio.Play();
			GameData.Instance.fluxoEstado = 0;
			Application.LoadLevel("Scene_SelectHorse");
		}
		// The offset of 5.4 rather than 5 leaves a gap of 0.4 units below the Training button.
		if (GUI.Button(new Rect((Screen.width / 10) * 0, (Screen.height / 10) * 5.4f, (Screen.width / 10) * 4, (Screen.height / 10) * 1), "Racing Event"))
		{
			audio.Play();
			GameData.Instance.fluxoEstado = 1;
			Application.LoadLevel("Scene_SelectEvent");
		}
		GUI.EndGroup();
		// Drawn after EndGroup, so this rectangle is screen-relative and sits on the left side,
		// level with Racing Event.
		if (GUI.Button(new Rect((Screen.width / 10) * 1.1f, (Screen.height / 10) * 5.4f, (Screen.width / 10) * 4f, (Screen.height / 10) * 1f), "Multiplayer"))
		{
			GameData.Instance.fluxoEstado = 2;
			Application.LoadLevel("Scene_SelectHorse");
		}
		// The && short-circuits, so the button is neither drawn nor clickable until the player has
		// 20 races; clicking it opens the game's store page.
		if (GameData.Instance.userData.playerData.corridas >= 20 && GUI.Button(new Rect((Screen.width / 10) * 1.1f, (Screen.height / 10) * 6.4f, (Screen.width / 10) * 4f, (Screen.height / 10) * 1f), "Rate this App"))
		{
			Application.OpenURL(GameUtil.GetFullUrl());
		}
	}
	
	public virtual void Main()
	{
	}
	
}
