/*
 * Shows a full-screen loading texture while its Start frees unused assets and requests Scene_Farm.
 */
using UnityEngine;

[System.Serializable]
public class Scene_Loading : MonoBehaviour
{
    public Texture2D someTexture;
	public Scene_Loading()
	{
	}
	
	public virtual void Start()
	{
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("Scene_Farm");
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
