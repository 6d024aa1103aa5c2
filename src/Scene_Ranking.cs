/*
 * Ranking screen listing every horse from the three GameData groups by points. Start merges the
 * groups into one array and sorts it in ascending order with Compare. OnGUI walks that array
 * backwards inside a scroll view so that the most points appear at rank 1, and draws the player's
 * own horses in green. Touch drags move the scroll position by hand within the content's limits,
 * and OK returns to Scene_Farm.
 */
using System;

using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Scene_Ranking : MonoBehaviour
{
	public GUISkin customSkin;
	
	public GUISkin customSkin2;
	
	private bool iniciado;
	
	public Texture2D textureBG;
	
	private string msg;
	
	public Vector2 scrollVec = Vector2.zero;
	
	public UnityScript.Lang.Array arCavalos;
	
	public GUISkin customSkin24;
	
	public GUISkin customSkin32;
	
	public virtual void Start()
	{
		// The groups are appended in the order 3, 2, 1 before sorting, so the source group has no
		// effect on the final order except among equal points.
		arCavalos = new UnityScript.Lang.Array();
		int i = 0;
		HorseData horse = null;
		for (i = 0; i < GameData.Instance.cavalosG3.length; i++)
		{
			horse = GameData.Instance.cavalosG3[i] as HorseData;
			arCavalos.Push(horse);
		}
		for (i = 0; i < GameData.Instance.cavalosG2.length; i++)
		{
			horse = GameData.Instance.cavalosG2[i] as HorseData;
			arCavalos.Push(horse);
		}
		for (i = 0; i < GameData.Instance.cavalosG1.length; i++)
		{
			horse = GameData.Instance.cavalosG1[i] as HorseData;
			arCavalos.Push(horse);
		}
		arCavalos.Sort((x, y) => Compare(x as HorseData, y as HorseData));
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
		if (textureBG != null)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), textureBG);
		}
		GUI.Label(new Rect(((float)Screen.width / 10) * 4, (((float)Screen.height / 10) * 0.1f), ((float)Screen.width / 10) * 2, ((float)Screen.height / 10) * 0.9f), "Rank");
		Rect myScrollViewer = new Rect(((float)Screen.width / 10) * 0.1f, ((float)Screen.height / 10) * 1.1f, ((float)Screen.width / 10) * 9, ((float)Screen.height / 10) * 7);
		// Each row takes 0.7 of a tenth of the screen height: with 20 horses on a 768-high screen
		// the content is 1075.2 high against a 537.6-high viewer.
		Rect myContent = new Rect(0, 0, ((float)Screen.width / 10) * 8.5f, ((float)Screen.height / 10) * (arCavalos.length * 0.7f));
		// This is the furthest the touch code may scroll; in the example above it is 537.6.
		float maxScrollView = myContent.height - myScrollViewer.height;
		this.scrollVec = GUI.BeginScrollView(myScrollViewer, this.scrollVec, myContent);
		HorseData horseDat = null;
		int row = 0;
		string strRank = null;
		int i = 0;
		// Iterating from the end of the ascending sort puts the highest score in row 0, which is
		// shown as rank 1.
		for (i = arCavalos.length - 1; i >= 0; i--)
		{
			horseDat = arCavalos[i] as HorseData;
			if (GameData.Instance.userData.playerData.IdIsHorsePlayer(horseDat.id))
			{
				GUI.contentColor = Color.green;
			}
			else
			{
				GUI.contentColor = Color.white;
			}
			strRank = (row + 1).ToString();
			GUI.Label(new Rect(0, (((float)Screen.height / 10)) * (row * 0.7f), ((float)Screen.width / 10) * 4, ((float)Screen.height / 10) * 0.7f), strRank + " " + horseDat.nome);
			GUI.Label(new Rect((((float)Screen.width / 10) * 4.2f), (((float)Screen.height / 10)) * (row * 0.7f), ((float)Screen.width / 10) * 2, ((float)Screen.height / 10) * 0.7f), "" + horseDat.pontos);
			row++;
		}
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Moved)
			{
				// Each moving touch shifts the scroll by its vertical delta for this frame, then
				// the position is clamped between 0 and maxScrollView.
				this.scrollVec.y = this.scrollVec.y - touch.deltaPosition.y;
				if (this.scrollVec.y < 0)
				{
					this.scrollVec.y = 0;
				}
				if (this.scrollVec.y > maxScrollView)
				{
					this.scrollVec.y = maxScrollView;
				}
			}
		}
		GUI.EndScrollView();
		if (GUI.Button(new Rect(((float)Screen.width / 10) * 4.5f, ((float)Screen.height / 10) * 8.5f, ((float)Screen.width / 10) * 1.5f, ((float)Screen.height / 10) * 1.5f), "OK"))
		{
			audio.Play();
			Application.LoadLevel("Scene_Farm");
		}
	}
	
	/// <summary>
	/// Returns a negative value when a has fewer points, which sorts it earlier: 10 against 25
	/// gives -15.
	/// </summary>
	public static int Compare(HorseData a, HorseData b)
	{
		return a.pontos - b.pontos;
	}
	
	public virtual void Main()
	{
	}
	
}
