/*
 * Loader step for races: it frees unused assets and loads the scene named by the selected event's
 * cena field, so GameData.eventoSel must be set first.
 */
using UnityEngine;

[System.Serializable]
public class Scene_LoadingRace : MonoBehaviour
{
    public Texture2D someTexture;
	
	public Scene_LoadingRace()
	{
	}
	
	public virtual void Start()
	{
        Resources.UnloadUnusedAssets();
        Application.LoadLevel(GameData.Instance.eventoSel.cena);
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), someTexture);
	}
	
	public virtual void Main()
	{
	}
}
