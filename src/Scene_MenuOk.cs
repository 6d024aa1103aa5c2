/*
 * Menu whose actions are public methods rather than OnGUI buttons. Each method loads a scene, and
 * Train, EnterEvent and MultiPlayer first write 0, 1 or 2 into GameData.fluxoEstado. Start
 * restores cash from PlayerPrefs when that key exists and shows the rate texture only once the
 * player has at least 15 races. RateApp uses that same enabled flag as its gate.
 */
using System;

using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Scene_MenuOk : MonoBehaviour
{
	public UnityEngine.GUITexture gtRate;
	
	public Scene_MenuOk()
	{
	}
	
	public virtual void Start()
	{
		if (PlayerPrefs.HasKey("cash"))
		{
			GameData.Instance.userData.playerData.cash = PlayerPrefs.GetFloat("cash");
		}
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		// The texture is disabled first so it stays hidden unless the count reaches 15; at 14
		// races it remains off.
		gtRate.enabled = false;
		if (GameData.Instance.userData.playerData.corridas >= 15)
		{
			gtRate.enabled = true;
		}
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Store()
	{
		Application.LoadLevel("Scene_Store");
	}
	
	public virtual void Stable()
	{
		Application.LoadLevel("Scene_Stable");
	}
	
	public virtual void BuyHorse()
	{
		Application.LoadLevel("Scene_Purchase");
	}
	
	public virtual void Profile()
	{
		Application.LoadLevel("Scene_SelChar");
	}
	
	public virtual void Train()
	{
		GameData.Instance.fluxoEstado = 0;
		Application.LoadLevel("Scene_SelectHorse");
	}
	
	public virtual void EnterEvent()
	{
		GameData.Instance.fluxoEstado = 1;
		Application.LoadLevel("Scene_SelectEvent");
	}
	
	public virtual void MultiPlayer()
	{
		GameData.Instance.fluxoEstado = 2;
		Application.LoadLevel("Scene_SelectHorse");
	}
	
	public virtual void ShowLeaderboard()
	{
		new MyGCManager().showLeaderboards();
	}
	
	public virtual void RateApp()
	{
		if (!gtRate.enabled)
		{
			return;
		}
		Application.OpenURL(GameUtil.GetFullUrl());
	}
	
	public virtual void OthersApp()
	{
		Application.LoadLevel("Scene_Others");
	}
	
	public virtual void Main()
	{
	}
	
}
