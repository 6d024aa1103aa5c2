/*
 * Holds inspector-assigned GUI styles, textures and three skins for the farm scene, but every
 * Unity callback is empty, so it draws nothing and handles no input by itself.
 */
using System;

using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Scene_Farm : MonoBehaviour
{
	public GUIStyle guibtn;
	
	public GUIStyle guibtn2;
	
	public Texture2D someTexture;
	
	public Texture2D btndel;
	
	public Texture2D btnmais;
	
	public Texture2D btnsetaL;
	
	public Texture2D btnsetaR;
	
	public Texture2D gc;
	
	public Texture2D uniform;
	
	public GUISkin customSkin;
	
	public GUISkin customSkin24;
	
	public GUISkin customSkin32;
	
	public Scene_Farm()
	{
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnGUI()
	{
	}
	
	public virtual void Main()
	{
	}
	
}
