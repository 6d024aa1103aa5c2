/*
 * Buy-horse screen that browses one of three horse groups held in GameData and shows the current
 * horse on a 3D model. SetGroup picks the group list and resets the index. GetDataFromHorse wraps
 * the index, skips horses the player already owns by stepping further in the browsing direction,
 * and copies scaled stats into fields that OnGUI draws. Start sets the horse limit from
 * PlayerPrefs product keys and the full-version flag. A purchase checks cash first, then the horse
 * count, then records the buy, saves and returns to the farm scene.
 */
using System;

using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Scene_Purchase : MonoBehaviour
{
	public Transform modelo;
	
	public GUISkin customSkin;
	
	public GUISkin customSkin2;
	
	public Texture2D someTexture;
	
	public Texture2D btndel;
	
	public Texture2D btnmais;
	
	public Texture2D btnsetaL;
	
	public Texture2D btnsetaR;
	
	public Texture2D uniform;
	
	/// <summary>
	/// Position in cavalos; it may be moved out of range by the arrow buttons and is wrapped back
	/// by GetDataFromHorse.
	/// </summary>
	private int idxCorrent;
	
	private int idHorse;
	
	private string nome;
	
	private string raca;
	
	private float push;
	
	private float resit;
	
	private float vita;
	
	private float preco;
	
	private string groupLabel;
	
	private int groupSel;
	
	private string groupOp1;
	
	private string groupOp2;
	
	private string msg;
	
	/// <summary>
	/// Points at the current group's list in GameData; it stays null until SetGroup runs.
	/// </summary>
	private UnityScript.Lang.Array cavalos;
	
	private string genero;
	
	public GUISkin customSkin24;
	
	public GUISkin customSkin32;
	
	private string msgLimit;
	
	private int horseLimit;
	
	public Texture2D headtexture;
	
	public Texture2D boxtexture;
	
	/// <summary>
	/// Defaults are group 3 and a limit of 5 horses; Start may lower or raise the limit.
	/// </summary>
	public Scene_Purchase()
	{
		groupLabel = "Group 3";
		groupSel = 3;
		msgLimit = "The limit is 5 horses";
		horseLimit = 5;
	}
	
	public virtual void Awake()
	{
		// Awake needs a scene object named horse_manHP with an Animation component, because the
		// later texture and animation calls go through this transform.
		modelo = GameObject.Find("horse_manHP").transform;
		idxCorrent = 0;
		// Because cavalos is still null, this call selects group 3 first and then shows its first
		// horse that the player does not own, scanning forward.
		GetDataFromHorse(1);
		foreach (AnimationState item in modelo.animation)
		{
			item.speed = 1;
		}
		modelo.animation.Play("walk");
		SetShader();
	}
	
	public virtual void Start()
	{
		bool t = true;
		if (PlayerPrefs.HasKey(GameUtil.PROD_STABLE))
		{
			GameData.GetInstance().hasStable = true;
		}
		else
		{
			GameData.GetInstance().hasStable = false;
		}
		if (PlayerPrefs.HasKey(GameUtil.PROD_TRAIN))
		{
			GameData.GetInstance().hasTrain = true;
		}
		else
		{
			GameData.GetInstance().hasTrain = false;
		}
		// The full-version check below runs last, so it overrides this: a player with the stable
		// key but no full version gets a limit of 2, not 10.
		if (GameData.GetInstance().hasStable == t)
		{
			msgLimit = "The limit is 10 horses";
			horseLimit = 10;
		}
		if (!GameData.GetInstance().isFull)
		{
			msgLimit = "You need  full version to buy more horses.";
			horseLimit = 2;
		}
	}
	
	/// <summary>
	/// Values wrap around the three groups: 0 becomes 3 and 4 becomes 1, and any value below 1
	/// becomes 3. groupOp1 and groupOp2 receive the other two group numbers.
	/// </summary>
	public virtual void SetGroup(int aGroup)
	{
		groupSel = aGroup;
		if (groupSel < 1)
		{
			groupSel = 3;
		}
		if (groupSel > 3)
		{
			groupSel = 1;
		}
		groupLabel = "Group " + groupSel;
		if (groupSel == 3)
		{
			cavalos = GameData.Instance.cavalosG3;
			idxCorrent = 0;
			groupOp1 = "2";
			groupOp2 = "1";
		}
		else if (groupSel == 2)
		{
			cavalos = GameData.Instance.cavalosG2;
			idxCorrent = 0;
			groupOp1 = "3";
			groupOp2 = "1";
		}
		else if (groupSel == 1)
		{
			cavalos = GameData.Instance.cavalosG1;
			idxCorrent = 0;
			groupOp1 = "3";
			groupOp2 = "2";
		}
	}
	
	public virtual void GetDataFromHorse(int dir)
	{
		// Clearing the message here means any error text disappears as soon as the player browses
		// or changes group.
		msg = string.Empty;
		if (cavalos == null)
		{
			SetGroup(3);
		}
		// Wrap example: with 4 horses, an index of 4 becomes 0 and an index of -1 becomes 3.
		if (idxCorrent > cavalos.length - 1)
		{
			idxCorrent = 0;
		}
		if (idxCorrent < 0)
		{
			idxCorrent = cavalos.length - 1;
		}
		HorseData horse = cavalos[idxCorrent] as HorseData;
		// When the horse is already owned, the index moves another step in the same direction and
		// the method calls itself again, wrapping as needed.
		if (GameData.Instance.userData.playerData.IdIsHorsePlayer(horse.id))
		{
			idxCorrent += dir;
			GetDataFromHorse(dir);
		}
		else
		{
			idHorse = horse.id;
			nome = horse.nome;
			raca = horse.raca;
			push = horse.push;
			resit = horse.resistencia;
			vita = horse.vitalidade;
			preco = horse.valor;
			// Only a genero value of 0 shows Female; every other value shows Male.
			genero = "Male";
			if (horse.genero == 0)
			{
				genero = "Female";
			}
			// Each stat goes to GameUtil.GetValorFromPercent with the matching GameData base value
			// and 100 plus the horse's stat. Vitality is then multiplied by 100 for display.
			vita = (GameUtil.GetValorFromPercent(GameData.Instance.vitalidadeBase, 100 + vita) * 100);
			resit = (GameUtil.GetValorFromPercent(GameData.Instance.resistenciaBase, 100 + resit));
			push = (GameUtil.GetValorFromPercent(GameData.Instance.pushMaxBase, 100 + push));
			GameUtil.SetTexturesToHorses2(modelo, horse.textureMainId, horse.textureDetId, horse.textureCrinaId);
		}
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
		GUI.DrawTexture(new Rect(Screen.width * 0.05f, Screen.height * 0.01f, Screen.width * 0.9f, Screen.height * 0.08f), headtexture);
		GUI.DrawTexture(new Rect(Screen.width * 0.05f, Screen.height * 0.12f, Screen.width * 0.3398f, Screen.height * 0.726f), boxtexture);
		// The current colour is saved and restored so that only the title label is drawn in black.
		Color tempC = GUI.color;
		GUI.color = Color.black;
		GUI.Label(new Rect(((float)Screen.width / 10) * 4.5f, ((float)Screen.height / 10) * 0.1f, ((float)Screen.width / 10) * 2, ((float)Screen.height / 10) * 0.8f), "Buy Horse");
		GUI.color = tempC;
		GUI.Box(new Rect(((float)Screen.width / 10) * 7, ((float)Screen.height / 10) * 1.2f, ((float)Screen.width / 10) * 2.5f, ((float)Screen.height / 10) * 0.8f), "Cash: $" + GameData.Instance.userData.playerData.cash);
		GuiMsg();
		if (GUI.Button(new Rect(((float)Screen.width / 10) * 5.3f, ((float)Screen.height / 10) * 8.8f, ((float)Screen.width / 10) * 1.8f, ((float)Screen.height / 10) * 0.8f), "Cancel"))
		{
			audio.Play();
			Application.LoadLevel("Scene_farm");
		}
		if (GUI.Button(new Rect(((float)Screen.width / 10) * 7.4f, ((float)Screen.height / 10) * 8.8f, ((float)Screen.width / 10) * 1.8f, ((float)Screen.height / 10) * 0.8f), "Buy"))
		{
			if (preco > GameData.Instance.userData.playerData.cash)
			{
				msg = "You need more money.";
			}
			else if (GameData.Instance.userData.playerData.GetNumHorses() > horseLimit - 1)
			{
				msg = msgLimit;
			}
			else
			{
				audio.Play();
				// The buy is recorded and saved before the level change so the new horse and the
				// lower cash persist.
				GameData.Instance.userData.playerData.BuyHorse(idHorse, preco);
				GameData.Instance.SaveData();
				Application.LoadLevel("Scene_farm");
			}
		}
		if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.5f, Screen.width * 0.06f, Screen.height * 0.08f), btnsetaL))
		{
			audio.Play();
			// The index is stepped before the call, and the call receives the same direction so
			// that owned horses are skipped the same way.
			idxCorrent--;
			GetDataFromHorse(-1);
		}
		if (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.5f, Screen.width * 0.06f, Screen.height * 0.08f), btnsetaR))
		{
			audio.Play();
			idxCorrent++;
			GetDataFromHorse(1);
		}
		// Controls inside this group use coordinates relative to its top-left corner.
		GUI.BeginGroup(new Rect(Screen.width * 0.09f, Screen.height * 0.16f, Screen.width * 0.31f, Screen.height * 0.74f));
		GUI.Box(new Rect(0, 0, Screen.width * 0.1757f, Screen.height * 0.0707f), groupLabel);
		if (GUI.Button(new Rect(Screen.width * 0.19f, 0, Screen.width * 0.0707f, Screen.height * 0.0707f), btnsetaR))
		{
			audio.Play();
			// Each press moves down one group, 3 to 2 to 1 and then back to 3, and shows the first
			// horse that is not owned in the new group.
			SetGroup(groupSel - 1);
			GetDataFromHorse(1);
		}
		GUI.Label(new Rect(0, (Screen.height * 0.1f), Screen.width * 0.26f, Screen.height * 0.07f), nome);
		GUI.Label(new Rect(0, (Screen.height * 0.18f), Screen.width * 0.26f, Screen.height * 0.07f), genero);
		GUI.Box(new Rect(0, (Screen.height * 0.26f), Screen.width * 0.26f, Screen.height * 0.07f), "" + raca);
		GUI.Box(new Rect(0, (Screen.height * 0.34f), Screen.width * 0.26f, Screen.height * 0.07f), "Push:  " + push);
		GUI.Box(new Rect(0, (Screen.height * 0.42f), Screen.width * 0.26f, Screen.height * 0.07f), "Vital.:  " + vita);
		GUI.Box(new Rect(0, (Screen.height * 0.5f), Screen.width * 0.26f, Screen.height * 0.07f), "Resist:  " + resit);
		GUI.Box(new Rect(0, (Screen.height * 0.58f), Screen.width * 0.26f, Screen.height * 0.07f), "Value:  " + preco);
		GUI.EndGroup();
	}
	
	public virtual void SetShader()
	{
	}
	
	/// <summary>
	/// Draws a backing box and the message only while msg is non-empty.
	/// </summary>
	private void GuiMsg()
	{
		if (msg != string.Empty)
		{
			GUI.Box(new Rect(Screen.width * 0.40f, Screen.height * 0.77f, Screen.width * 0.5f, Screen.height * 0.08f), string.Empty);
			GUI.Label(new Rect(Screen.width * 0.42f, Screen.height * 0.77f, Screen.width * 0.48f, Screen.height * 0.08f), msg);
		}
	}
	
	public virtual void Main()
	{
	}
	
}
