/*
 * Runs a horse-breeding screen as a four-step state machine held in estado: choose a female (0),
 * choose a male (1), name the foal (2), confirm (3). Awake sets the foal's gender and the breed
 * fee, then builds the first list. SetGroup fills cavalos with horses of the needed gender, and
 * GetDataFromHorse copies the current entry into the display fields, the rent prices and mare or
 * stallion. OnGUI draws the screen each frame and moves between states through the OK button after
 * checking cash and the horse limit. Entering state 2 builds the foal's look, confirming in state
 * 3 calls DoBreed, and Update grows and walks the foal model from state 2 on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Scene_Breed : MonoBehaviour
{
	public Transform modelo;

	public Transform modeloMare;

	public GUISkin customSkin;

	public GUISkin customSkin2;

	public Texture2D someTexture;

	public Texture2D btndel;

	public Texture2D btnmais;

	public Texture2D btnsetaL;

	public Texture2D btnsetaR;

	public Texture2D uniform;

	/// <summary>
	/// Index into cavalos of the horse on show; the arrow buttons change it before calling
	/// GetDataFromHorse, which wraps it at both ends.
	/// </summary>
	private int idxCorrent = 0;

	private int idHorse;

	private string nome;

	private string raca;

	private float push;

	private float resit;

	private float vita;

	private float preco;

	/// <summary>
	/// Starting values only: Awake's SetEstado(0) runs SetGroup, which replaces both.
	/// </summary>
	private string groupLabel = "Group 3";

	private int groupSel = 3;

	private string groupOp1;

	private string groupOp2;

	private string msg;

	/// <summary>
	/// Horses of the current group and of the gender needed by estado, rebuilt on every SetGroup
	/// call.
	/// </summary>
	private UnityScript.Lang.Array cavalos;

	private string genero;

	private UnityScript.Lang.Array playerHorses;

	private int estado;

	private string msgUp;

	/// <summary>
	/// Upper bound for SetGroup's wraparound; it is 4 only when the player owns horses, so the "My
	/// Horses" group is reachable only then.
	/// </summary>
	private int maxGroup = 3;

	private int valorBreed;

	private int valorMale;

	private int valorFemale;

	/// <summary>
	/// Always valorBreed + valorFemale + valorMale, set in CalculeTotal after each
	/// GetDataFromHorse.
	/// </summary>
	private int valorTotal;

	private string btnOkLabel;

	private HorseData mare;

	private HorseData stallion;

	/// <summary>
	/// The foal being built; maeId and paiId are written as parents are browsed, and DoBreed fills
	/// in its stats and id.
	/// </summary>
	private HorseData breedHorse;

	private string breedNome = "My Horse";

	public GUISkin customSkin24;

	public GUISkin customSkin32;

	private string msgLimit = "The limit is 5 horses";

	/// <summary>
	/// The OK button is refused once the player owns this many horses; Start raises it to 10 when
	/// the stable product key exists.
	/// </summary>
	private int horseLimit = 5;

	private SkinnedMeshRenderer modeloRenderer;

	private SkinnedMeshRenderer modeloMareRenderer;

	private SkinnedMeshRenderer modeloMareCrinaRenderer;

	public Texture2D headtexture;

	public Texture2D boxtexture;

	public virtual void Awake()
	{
		modeloRenderer = (SkinnedMeshRenderer)modelo.FindChild("Cylinder_001").GetComponent(typeof(SkinnedMeshRenderer));
		modeloMareRenderer = (SkinnedMeshRenderer)modeloMare.FindChild("Cylinder_001").GetComponent(typeof(SkinnedMeshRenderer));
		modeloMareCrinaRenderer = (SkinnedMeshRenderer)modeloMare.FindChild("horseHP_001").GetComponent(typeof(SkinnedMeshRenderer));
		if (modeloMareRenderer == null)
		{
			Debug.Log(" erro nul0");
		}
		SetShader();
		breedHorse = new HorseData();
		breedHorse.nome = "My Horse";
		breedHorse.genero = 0;
		// Random.Range(0, 10) on ints gives 0..9, so rolls 5..9 make the foal genero 1: an even
		// chance.
		int roll = UnityEngine.Random.Range(0, 10);
		if (roll >= 5)
		{
			breedHorse.genero = 1;
		}
		// Fee tiers by numBreeds, checked in rising order so the last match wins: 0 gives
		// VALOR_FIRST_BREED, 1 gives VALOR_BREED, 2..7 twice it, 8..19 three times, 20 or more
		// five times.
		valorBreed = GameUtil.VALOR_BREED;
		if (GameData.Instance.numBreeds == 0)
		{
			valorBreed = GameUtil.VALOR_FIRST_BREED;
		}
		if (GameData.Instance.numBreeds > 1)
		{
			valorBreed = GameUtil.VALOR_BREED * 2;
		}
		if (GameData.Instance.numBreeds > 7)
		{
			valorBreed = GameUtil.VALOR_BREED * 3;
		}
		if (GameData.Instance.numBreeds > 19)
		{
			valorBreed = GameUtil.VALOR_BREED * 5;
		}
		valorMale = 0;
		valorFemale = 0;
		// Read once here; SetGroup's group 4 filters this list.
		playerHorses = GameData.Instance.userData.playerData.GetHorses();
		if (playerHorses.length > 0)
		{
			maxGroup = 4;
		}
		else
		{
			maxGroup = 3;
		}
		// maxGroup must be set before this. SetEstado(0) asks for group 4, and with maxGroup 3
		// SetGroup wraps 4 to 1, so a player with no horses starts on group 1.
		SetEstado(0);
		idxCorrent = 0;
		// SetGroup only refreshes the display for group 4, so this call fills it when the list
		// came from groups 1 to 3.
		GetDataFromHorse(1);
		// Each animation clip of both models gets its own random speed between 0.2 and 1.2 before
		// both start walking.
		IEnumerator states = UnityRuntimeServices.GetEnumerator(modelo.animation);
		while (states.MoveNext())
		{
			object item = states.Current;
			if (!(item is AnimationState))
			{
				item = Boo.Lang.Runtime.RuntimeServices.Coerce(item, typeof(AnimationState));
			}
			AnimationState state = (AnimationState)item;
			state.speed = UnityEngine.Random.Range(0.2f, 1.2f);
			UnityRuntimeServices.Update(states, state);
		}
		IEnumerator mareStates = UnityRuntimeServices.GetEnumerator(modeloMare.animation);
		while (mareStates.MoveNext())
		{
			object mareItem = mareStates.Current;
			if (!(mareItem is AnimationState))
			{
				mareItem = Boo.Lang.Runtime.RuntimeServices.Coerce(mareItem, typeof(AnimationState));
			}
			AnimationState mareState = (AnimationState)mareItem;
			mareState.speed = UnityEngine.Random.Range(0.2f, 1.2f);
			UnityRuntimeServices.Update(mareStates, mareState);
		}
		modelo.animation.Play("walk");
		modeloMare.animation.Play("walk");
	}

	public virtual void Start()
	{
		bool owned = true;
		// Only the presence of each PlayerPrefs key is checked; stored values are not read.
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
		if (GameData.GetInstance().hasStable == owned)
		{
			msgLimit = "The limit is 10 horses";
			horseLimit = 10;
		}
		if (PlayerPrefs.HasKey(GameUtil.FULLPACK))
		{
			GameData.GetInstance().isFull = true;
		}
		else
		{
			GameData.GetInstance().isFull = false;
		}
		// Without the full version this message stays until the next GetDataFromHorse clears it,
		// and OnGUI draws no OK button.
		if (!GameData.GetInstance().isFull)
		{
			msg = "Breeding require Full Version";
		}
	}

	public virtual void SetEstado(int aEstado)
	{
		estado = aEstado;
		// Every state change shows the mare model again; states 2 and 3 then hide it.
		modeloMareRenderer.gameObject.SetActive(true);
		modeloMareCrinaRenderer.gameObject.SetActive(true);
		if (aEstado == 0)
		{
			msgUp = "Select the Female";
			btnOkLabel = "Select";
			// estado is assigned before this call, so GetCavalos keeps females in state 0 and
			// males in state 1, starting from the player's own horses.
			SetGroup(4);
		}
		else if (aEstado == 1)
		{
			msgUp = "Select the Male";
			btnOkLabel = "Select";
			SetGroup(4);
		}
		else if (aEstado == 2)
		{
			msgUp = string.Empty;
			btnOkLabel = "Next";
			// In state 2 GetDataFromHorse reads breedHorse instead of the list, so the panel shows
			// the foal and neither rent changes.
			GetDataFromHorse(1);
			modeloMareRenderer.gameObject.SetActive(false);
			modeloMareCrinaRenderer.gameObject.SetActive(false);
			// The male model becomes the foal: placed at z 90 and x 2 and shrunk to 60/100/100,
			// after which Update walks it toward z 0.6 and grows each axis to 170.
			Vector3 position = modelo.position;
			position.z = 90f;
			modelo.position = position;
			position = modelo.position;
			position.x = 2f;
			modelo.position = position;
			Vector3 scale = modelo.localScale;
			scale.z = 100f;
			modelo.localScale = scale;
			scale = modelo.localScale;
			scale.y = 100f;
			modelo.localScale = scale;
			scale = modelo.localScale;
			scale.x = 60f;
			modelo.localScale = scale;
			modelo.animation["run"].speed = 0.8f;
			modelo.animation.CrossFade("run");
			modeloMareRenderer.gameObject.SetActive(false);
			modeloMareCrinaRenderer.gameObject.SetActive(false);
			// Relies on mare and stallion having been set while browsing in states 0 and 1.
			CreateTexture();
		}
		// A separate if rather than else-if, so state 3 keeps the foal model where state 2 and
		// Update left it.
		if (aEstado == 3)
		{
			msgUp = string.Empty;
			btnOkLabel = "Confirm";
			modeloMareRenderer.gameObject.SetActive(false);
			modeloMareCrinaRenderer.gameObject.SetActive(false);
		}
	}

	public virtual void SetGroup(int aGroup)
	{
		groupSel = aGroup;
		// Wraps at both ends: stepping below group 1 gives maxGroup, and asking for more than
		// maxGroup gives group 1.
		if (groupSel < 1)
		{
			groupSel = maxGroup;
		}
		if (groupSel > maxGroup)
		{
			groupSel = 1;
		}
		groupLabel = "Group " + groupSel;
		// Groups 1 to 3 draw from the shared GameData lists; GetCavalos drops horses the player
		// owns from them.
		if (groupSel == 3)
		{
			cavalos = GameData.Instance.cavalosG3;
			if (estado == 0)
			{
				cavalos = GetCavalos(cavalos, false);
			}
			else
			{
				cavalos = GetCavalos(cavalos, true);
			}
			idxCorrent = 0;
			groupOp1 = "2";
			groupOp2 = "1";
		}
		else if (groupSel == 2)
		{
			cavalos = GameData.Instance.cavalosG2;
			if (estado == 0)
			{
				cavalos = GetCavalos(cavalos, false);
			}
			else
			{
				cavalos = GetCavalos(cavalos, true);
			}
			idxCorrent = 0;
			groupOp1 = "3";
			groupOp2 = "1";
		}
		else if (groupSel == 1)
		{
			cavalos = GameData.Instance.cavalosG1;
			if (estado == 0)
			{
				cavalos = GetCavalos(cavalos, false);
			}
			else
			{
				cavalos = GetCavalos(cavalos, true);
			}
			idxCorrent = 0;
			groupOp1 = "3";
			groupOp2 = "2";
		}
		else if (groupSel == 4)
		{
			idxCorrent = 0;
			if (estado == 0)
			{
				cavalos = GetCavalos(playerHorses, false);
			}
			else
			{
				cavalos = GetCavalos(playerHorses, true);
			}
			// If the player owns no horse of the needed gender, falls back to group 3, whose label
			// replaces "My Horses".
			if (cavalos.length < 1)
			{
				SetGroup(3);
			}
			else
			{
				groupLabel = "My Horses";
			}
			// Only the group-4 branch refreshes the display itself; callers of the other groups
			// call GetDataFromHorse.
			idxCorrent = 0;
			GetDataFromHorse(1);
		}
	}

	/// <summary>
	/// Returns a new array, in input order, of entries with genero 1 (aMales) or genero 0; any
	/// other genero is dropped. Outside group 4, horses the player owns are skipped.
	/// </summary>
	public virtual UnityScript.Lang.Array GetCavalos(UnityScript.Lang.Array aArray, bool aMales)
	{
		HorseData horseData = null;
		UnityScript.Lang.Array array = new UnityScript.Lang.Array();
		for (int i = 0; i < aArray.length; i++)
		{
			horseData = aArray[i] as HorseData;
			if (groupSel != 4 && GameData.Instance.userData.playerData.IdIsHorsePlayer(horseData.id))
			{
				continue;
			}
			if (aMales)
			{
				if (horseData.genero == 1)
				{
					array.Push(horseData);
				}
			}
			else if (horseData.genero == 0)
			{
				array.Push(horseData);
			}
		}
		return array;
	}

	public virtual void GetDataFromHorse(int dir)
	{
		msg = string.Empty;
		// A null list falls back to group 3 before indexing.
		if (cavalos == null)
		{
			SetGroup(3);
		}
		// Wraps the index: with 5 horses, index 5 becomes 0 and index -1 becomes 4.
		if (idxCorrent > cavalos.length - 1)
		{
			idxCorrent = 0;
		}
		if (idxCorrent < 0)
		{
			idxCorrent = cavalos.length - 1;
		}
		HorseData horseData = cavalos[idxCorrent] as HorseData;
		if (estado == 2)
		{
			horseData = breedHorse;
		}
		idHorse = horseData.id;
		nome = horseData.nome;
		raca = horseData.raca;
		push = horseData.push;
		resit = horseData.resistencia;
		vita = horseData.vitalidade;
		preco = horseData.valor;
		// The player's own horses cost nothing; others rent at 30% of valor, so valor 1000 shows
		// 300 and adds 300 to the total.
		if (groupSel == 4)
		{
			preco = 0f;
		}
		else
		{
			preco *= 0.3f;
		}
		// Only the parent being chosen gets its rent updated; the other side keeps its earlier
		// value in the total.
		if (estado == 0)
		{
			valorFemale = (int)preco;
		}
		else if (estado == 1)
		{
			valorMale = (int)preco;
		}
		CalculeTotal();
		genero = "Male";
		if (horseData.genero == 0)
		{
			genero = "Female";
		}
		// The stored stats act as percent offsets: 100 plus the stat goes with the game-wide base
		// into GameUtil.GetValorFromPercent, and vitality is then scaled by 100 for display.
		vita = GameUtil.GetValorFromPercent(GameData.Instance.vitalidadeBase, 100 + vita) * 100;
		resit = GameUtil.GetValorFromPercent(GameData.Instance.resistenciaBase, 100 + resit);
		push = GameUtil.GetValorFromPercent(GameData.Instance.pushMaxBase, 100 + push);
		// State 0 paints the mare model and state 1 the male model; in state 2 neither is touched
		// here.
		if (estado == 0)
		{
			GameUtil.SetTexturesToHorses2(modeloMare, horseData.textureMainId, horseData.textureDetId, horseData.textureCrinaId);
		}
		else if (estado == 1)
		{
			GameUtil.SetTexturesToHorses2(modelo, horseData.textureMainId, horseData.textureDetId, horseData.textureCrinaId);
		}
		if (estado == 0)
		{
			mare = horseData;
			breedHorse.maeId = mare.id;
		}
		else if (estado == 1)
		{
			stallion = horseData;
			breedHorse.paiId = stallion.id;
		}
	}

	public virtual void Update()
	{
		// Runs while naming and confirming, animating the foal set up by SetEstado(2).
		if (estado >= 2)
		{
			// Once the foal reaches z 0.6, every clip speed is set to 0.8 and it cross-fades to
			// idle, repeated each frame.
			if (modelo.position.z <= 0.6f)
			{
				IEnumerator states = UnityRuntimeServices.GetEnumerator(modelo.animation);
				while (states.MoveNext())
				{
					object item = states.Current;
					if (!(item is AnimationState))
					{
						item = Boo.Lang.Runtime.RuntimeServices.Coerce(item, typeof(AnimationState));
					}
					AnimationState state = (AnimationState)item;
					state.speed = 0.8f;
					UnityRuntimeServices.Update(states, state);
					modelo.animation.CrossFade("idle");
				}
			}
			else
			{
				// 25 units per second, so the walk from z 90 takes about 3.6 seconds.
				float newZ = modelo.position.z - 25f * Time.deltaTime;
				Vector3 position = modelo.position;
				position.z = newZ;
				modelo.position = position;
			}
			// Each axis grows 10 per second until it passes 170: about 7 seconds from 100 and 11
			// seconds from 60, overshooting by at most one frame's step.
			if (modelo.localScale.z < 170f)
			{
				float newScaleZ = modelo.localScale.z + 10f * Time.deltaTime;
				Vector3 localScale = modelo.localScale;
				localScale.z = newScaleZ;
				modelo.localScale = localScale;
			}
			if (modelo.localScale.y < 170f)
			{
				float newScaleY = modelo.localScale.y + 10f * Time.deltaTime;
				Vector3 localScale = modelo.localScale;
				localScale.y = newScaleY;
				modelo.localScale = localScale;
			}
			if (modelo.localScale.x < 170f)
			{
				float newScaleX = modelo.localScale.x + 10f * Time.deltaTime;
				Vector3 localScale = modelo.localScale;
				localScale.x = newScaleX;
				modelo.localScale = localScale;
			}
		}
	}

	public virtual void OnGUI()
	{
		bool fullVersion = true;
		// Skin size follows the device flags in GameData.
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
		GUI.DrawTexture(new Rect(Screen.width * 0.02f, Screen.height * 0.12f, Screen.width * 0.3398f, Screen.height * 0.64f), boxtexture);
		Color color = GUI.color;
		GUI.color = Color.black;
		// Screen.width / 10 is integer division, so on a 1024-wide screen every such offset uses
		// 102 rather than 102.4.
		GUI.Label(new Rect(Screen.width / 10 * 4.6f, Screen.height / 10 * 0.1f, Screen.width / 10 * 2f, Screen.height / 10 * 0.8f), "Breeding");
		GUI.color = color;
		GUI.Label(new Rect(Screen.width / 10 * 0.5f, Screen.height / 10 * 0f, Screen.width / 10 * 4f, Screen.height / 10 * 1.1f), msgUp);
		if (estado == 2)
		{
			GUI.Label(new Rect(Screen.width * 0.7f, Screen.height / 10 * 7f, Screen.width * 0.14f, Screen.height * 0.8f), "Name");
			// The name is capped at 14 characters and copied into the foal every frame.
			breedNome = GUI.TextField(new Rect(Screen.width * 0.64f, Screen.height / 10 * 6.7f, Screen.width * 0.35f, Screen.height * 0.09f), breedNome, 14);
			breedHorse.nome = breedNome;
		}
		GUI.Box(new Rect(Screen.width / 10 * 0.6f, Screen.height / 10 * 7.8f, Screen.width / 10 * 8.6f, Screen.height / 10 * 0.8f), string.Empty);
		if (estado < 2)
		{
			GUI.Box(new Rect(Screen.width / 10 * 0.6f, Screen.height / 10 * 8.7f, Screen.width / 10 * 2.1f, Screen.height / 10 * 0.8f), groupLabel);
		}
		GUI.Label(new Rect(Screen.width / 10 * 0.4f, Screen.height / 10 * 1.5f, Screen.width / 10 * 3f, Screen.height / 10 * 0.8f), nome);
		GUI.Label(new Rect(Screen.width / 10 * 0.4f, Screen.height / 10 * 2.35f, Screen.width / 10 * 3f, Screen.height / 10 * 0.8f), genero);
		GUI.Box(new Rect(Screen.width / 10 * 7.4f, Screen.height / 10 * 0.1f, Screen.width / 10 * 2.6f, Screen.height / 10 * 0.8f), "Cash:$" + GameData.Instance.userData.playerData.cash);
		string str = "Breed:$";
		if (GameData.Instance.numBreeds == 0)
		{
			str = "breed 1:$";
		}
		GUI.Box(new Rect(Screen.width / 10 * 7.4f, Screen.height / 10 * 1.2f, Screen.width / 10 * 2.6f, Screen.height / 10 * 0.8f), str + valorBreed);
		GUI.Box(new Rect(Screen.width / 10 * 7.4f, Screen.height / 10 * 2f, Screen.width / 10 * 2.6f, Screen.height / 10 * 0.8f), "F. rent:$" + valorFemale);
		GUI.Box(new Rect(Screen.width / 10 * 7.4f, Screen.height / 10 * 2.8f, Screen.width / 10 * 2.6f, Screen.height / 10 * 0.8f), "M. rent:$" + valorMale);
		GUI.Box(new Rect(Screen.width / 10 * 7.4f, Screen.height / 10 * 4f, Screen.width / 10 * 2.6f, Screen.height / 10 * 0.8f), "Total :$" + valorTotal);
		if (estado < 2)
		{
			// The group button steps down by one; SetGroup wraps below 1 to maxGroup, and
			// GetDataFromHorse then shows the new list.
			if (GUI.Button(new Rect(Screen.width / 10 * 2.7f, Screen.height / 10 * 8.7f, Screen.width / 10 * 2f, Screen.height / 10 * 0.8f), btnsetaR))
			{
				audio.Play();
				SetGroup(groupSel - 1);
				GetDataFromHorse(1);
			}
		}
		GUI.Label(new Rect(Screen.width / 10 * 1.5f, Screen.height / 10 * 7.8f, Screen.width / 10 * 7.5f, Screen.height / 10 * 0.8f), msg);
		if (GUI.Button(new Rect(Screen.width / 10 * 5.3f, Screen.height / 10 * 8.7f, Screen.width / 10 * 1.8f, Screen.height / 10 * 0.8f), "Cancel"))
		{
			audio.Play();
			Application.LoadLevel("Scene_Farm");
		}
		// The && short-circuits, so outside the full version the OK button is not drawn at all.
		if (GameData.GetInstance().isFull == fullVersion && GUI.Button(new Rect(Screen.width / 10 * 7.4f, Screen.height / 10 * 8.7f, Screen.width / 10 * 1.8f, Screen.height / 10 * 0.8f), btnOkLabel))
		{
			// These checks run in every state, so even choosing the female is blocked when the
			// total exceeds cash or when GetNumHorses is already at horseLimit.
			if (valorTotal > GameData.Instance.userData.playerData.cash)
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
				if (estado == 0)
				{
					SetEstado(1);
				}
				else if (estado == 1)
				{
					SetEstado(2);
				}
				else if (estado == 2)
				{
					if (mare == null)
					{
						msg = "Female not defined";
						return;
					}
					if (stallion == null)
					{
						msg = "Male not defined";
						return;
					}
					// The default name, an empty string and a single space are refused; any other
					// name, including other blank strings, passes.
					if (breedHorse.nome == "My Horse")
					{
						msg = "Invalid name.Tap the name field to edit";
						return;
					}
					if (breedHorse.nome == string.Empty)
					{
						msg = "Invalid name.Tap the name field to edit";
						return;
					}
					if (breedHorse.nome == " ")
					{
						msg = "Invalid name.Tap the name field to edit";
						return;
					}
					// Reloads the foal's data into the panel before the confirm step.
					GetDataFromHorse(1);
					SetEstado(3);
				}
				else if (estado == 3)
				{
					// Breeding and charging happen in DoBreed; the stable scene loads straight
					// after.
					DoBreed();
					Application.LoadLevel("Scene_Stable 2");
				}
			}
		}
		if (estado < 2)
		{
			// The index is changed first; GetDataFromHorse wraps it past either end of the list.
			if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.65f, Screen.width * 0.07f, Screen.height * 0.09f), btnsetaL))
			{
				audio.Play();
				idxCorrent--;
				GetDataFromHorse(-1);
			}
			if (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.65f, Screen.width * 0.07f, Screen.height * 0.09f), btnsetaR))
			{
				audio.Play();
				idxCorrent++;
				GetDataFromHorse(1);
			}
		}
		GUI.BeginGroup(new Rect(Screen.width / 10 * 0.4f, Screen.height / 10 * 3.4f, Screen.width / 10 * 4f, Screen.height / 10 * 7f));
		GUI.Box(new Rect(Screen.width / 10 * 0f, Screen.height / 10 * 0f, Screen.width / 10 * 3f, Screen.height / 10 * 0.8f), string.Empty + raca);
		// From state 2 on the foal's stats are hidden as ???.
		if (estado < 2)
		{
			GUI.Box(new Rect(Screen.width / 10 * 0f, Screen.height / 10 * 0.8f, Screen.width / 10 * 3f, Screen.height / 10 * 0.8f), "Push: " + push);
			GUI.Box(new Rect(Screen.width / 10 * 0f, Screen.height / 10 * 1.6f, Screen.width / 10 * 3f, Screen.height / 10 * 0.8f), "Vital.: " + vita);
			GUI.Box(new Rect(Screen.width / 10 * 0f, Screen.height / 10 * 2.4f, Screen.width / 10 * 3f, Screen.height / 10 * 0.8f), "Resist: " + resit);
			GUI.Box(new Rect(Screen.width / 10 * 0f, Screen.height / 10 * 3.2f, Screen.width / 10 * 3f, Screen.height / 10 * 0.8f), "Value: " + preco);
		}
		else
		{
			GUI.Box(new Rect(Screen.width / 10 * 0f, Screen.height / 10 * 0.8f, Screen.width / 10 * 3f, Screen.height / 10 * 0.8f), "Push: ???");
			GUI.Box(new Rect(Screen.width / 10 * 0f, Screen.height / 10 * 1.6f, Screen.width / 10 * 3f, Screen.height / 10 * 0.8f), "Vital.: ??? ");
			GUI.Box(new Rect(Screen.width / 10 * 0f, Screen.height / 10 * 2.4f, Screen.width / 10 * 3f, Screen.height / 10 * 0.8f), "Resist: ???");
			GUI.Box(new Rect(Screen.width / 10 * 0f, Screen.height / 10 * 3.2f, Screen.width / 10 * 3f, Screen.height / 10 * 0.8f), "Value: ???");
		}
		GUI.EndGroup();
	}

	private void CalculeTotal()
	{
		// For example, a fee of 500, a female rent of 300 and an owned male at 0 give 800.
		valorTotal = valorBreed + valorFemale + valorMale;
	}

	private void CreateTexture()
	{
		// Range(0, 11) gives 0..10: rolls 6..10 (5 of 11) take the male's raca, and 0..5 (6 of 11)
		// take the female's; textureBase is set again just below.
		int roll = UnityEngine.Random.Range(0, 11);
		if (roll > 5)
		{
			breedHorse.textureBase = stallion.textura;
			breedHorse.raca = stallion.raca;
		}
		else
		{
			breedHorse.textureBase = mare.textura;
			breedHorse.raca = mare.raca;
		}
		breedHorse.textureBase = GameUtil.GetTextureRandom();
		breedHorse.textura = breedHorse.textureBase;
		// Range(-1, 61) gives -1..60, so corVar falls in -31..30; a 0 is turned into 4, so it is
		// never 0.
		breedHorse.corVar = UnityEngine.Random.Range(-1, 61) - 30;
		if (breedHorse.corVar == 0)
		{
			breedHorse.corVar = 4;
		}
		breedHorse.textureBreed = GameUtil.MudaTextura(breedHorse.textureBase, breedHorse.corVar);
		breedHorse.textura = breedHorse.textureBase;
		// Range(0, 50) gives 0..49: 0..19 (40%) take the mare's id, 20..40 (42%) the male's, and
		// 41..49 (18%) a random one. The random main id is 1..7, the mane id 1..3 and the detail
		// id 1..5.
		roll = UnityEngine.Random.Range(0, 50);
		if (roll < 20)
		{
			breedHorse.textureMainId = mare.textureMainId;
		}
		else if (roll < 41)
		{
			breedHorse.textureMainId = stallion.textureMainId;
		}
		else
		{
			breedHorse.textureMainId = UnityEngine.Random.Range(1, 8);
		}
		roll = UnityEngine.Random.Range(0, 50);
		if (roll < 20)
		{
			breedHorse.textureCrinaId = mare.textureCrinaId;
		}
		else if (roll < 41)
		{
			breedHorse.textureCrinaId = stallion.textureCrinaId;
		}
		else
		{
			breedHorse.textureCrinaId = UnityEngine.Random.Range(1, 4);
		}
		roll = UnityEngine.Random.Range(0, 50);
		if (roll < 20)
		{
			breedHorse.textureDetId = mare.textureDetId;
		}
		else if (roll < 41)
		{
			breedHorse.textureDetId = stallion.textureDetId;
		}
		else
		{
			breedHorse.textureDetId = UnityEngine.Random.Range(1, 6);
		}
		// Paints the foal on the male model, which SetEstado(2) repurposed.
		GameUtil.SetTexturesToHorses2(modelo, breedHorse.textureMainId, breedHorse.textureDetId, breedHorse.textureCrinaId);
	}

	private void DoBreed()
	{
		if (mare == null)
		{
			msg = "Female not defined";
			return;
		}
		if (stallion == null)
		{
			msg = "Male not defined";
			return;
		}
		int value = 300;
		int delta;
		// The new id is one past GameData's maxId, which is raised to it near the end.
		breedHorse.id = GameData.Instance.maxId + 1;
		// Value is 300 plus a random 20..69 percent share of each parent's valor, via
		// GetValorFromPercent.
		delta = UnityEngine.Random.Range(20, 70);
		value += (int)GameUtil.GetValorFromPercent(mare.valor, delta);
		delta = UnityEngine.Random.Range(20, 70);
		value += (int)GameUtil.GetValorFromPercent(stallion.valor, delta);
		breedHorse.valor = value;
		// Each stat is taken from one parent by a coin flip plus a random delta, with +3 when that
		// parent has a paiId. Deltas are -8..-1 for push, -6..0 for vitality and -9..-1 for
		// resistance; for example, a male push of -5 with delta -3 and a paiId gives -5.
		delta = UnityEngine.Random.Range(1, 9) - 9;
		if (UnityEngine.Random.Range(0, 10) >= 5)
		{
			value = (int)(stallion.push + delta);
			if (stallion.paiId > 0)
			{
				value += 3;
			}
		}
		else
		{
			value = (int)(mare.push + delta);
			if (mare.paiId > 0)
			{
				value += 3;
			}
		}
		breedHorse.push = value;
		delta = UnityEngine.Random.Range(2, 9) - 8;
		if (UnityEngine.Random.Range(0, 10) >= 5)
		{
			value = (int)(stallion.vitalidade + delta);
			if (stallion.paiId > 0)
			{
				value += 3;
			}
		}
		else
		{
			value = (int)(mare.vitalidade + delta);
			if (mare.paiId > 0)
			{
				value += 3;
			}
		}
		breedHorse.vitalidade = value;
		delta = UnityEngine.Random.Range(0, 9) - 9;
		if (UnityEngine.Random.Range(0, 10) >= 5)
		{
			value = (int)(stallion.resistencia + delta);
			if (stallion.paiId > 0)
			{
				value += 3;
			}
		}
		else
		{
			value = (int)(mare.resistencia + delta);
			if (mare.paiId > 0)
			{
				value += 3;
			}
		}
		breedHorse.resistencia = value;
		// Group by push: above -10 goes to group 1, above -14 to group 2, and anything else to
		// group 3; a push of -12 lands in group 2.
		if (!(breedHorse.push <= -10.0))
		{
			breedHorse.grupo = 1;
			GameData.Instance.cavalosG1.Push(breedHorse);
		}
		else if (!(breedHorse.push <= -14.0))
		{
			breedHorse.grupo = 2;
			GameData.Instance.cavalosG2.Push(breedHorse);
		}
		else
		{
			breedHorse.grupo = 3;
			GameData.Instance.cavalosG3.Push(breedHorse);
		}
		// Charges valorTotal for the new horse; the maxId and numBreeds updates follow, and
		// SavePlayerPrefs runs last so every change is stored.
		GameData.Instance.userData.playerData.BuyHorse(breedHorse.id, valorTotal);
		GameData.Instance.maxId = breedHorse.id;
		GameData.Instance.numBreeds = GameData.Instance.numBreeds + 1;
		// The first-breed achievement is sent only once, guarded by the "firstbreed" PlayerPrefs
		// key.
		if (!PlayerPrefs.HasKey("firstbreed"))
		{
			MyGCManager myGCManager = new MyGCManager();
			myGCManager.SetAchievementToSend(3);
			PlayerPrefs.SetInt("firstbreed", 1);
		}
		GameData.Instance.SavePlayerPrefs();
	}

	public virtual void SetShader()
	{
		int useShader = 1;
		if (PlayerPrefs.HasKey("usashader"))
		{
			useShader = PlayerPrefs.GetInt("usashader");
		}
	}

	public virtual void Main()
	{
	}
}
