/*
 * Title screen that prepares shared state and then leads into loading. On Start it loads a
 * full-screen background from Resources and writes the display flags and the full-version flag
 * into the GameData singleton. When the full-version PlayerPrefs key is absent, it also
 * initialises a MyChartBManager and pre-caches content through it. Each GUI pass draws the
 * background and a Start button that loads saved data, frees the texture and opens Scene_Loading.
 */
using UnityEngine;

[System.Serializable]
public class Scene_Entering : MonoBehaviour
{
    private Texture2D someTexture;
	
	public GUISkin customSkin;
	public GUISkin customSkin24;
	public GUISkin customSkin32;
	public float aspect;
	public Scene_Entering()
	{
	}
	
	public virtual void Awake()
	{
	}
	
	public virtual void Start()
	{
		someTexture = (Texture2D)Resources.Load( "Textures/GUI/01", typeof(Texture2D));
		GameData.GetInstance().isRetina = GameUtil.GetIsRetina();
		GameData.GetInstance().isIpad3 = GameUtil.GetIsPad3();
		// Only the presence of the key matters here, not its stored value.
		if (PlayerPrefs.HasKey(GameUtil.FULLPACK))
		{
			GameData.GetInstance().isFull = true;
		}
		else
		{
			GameData.GetInstance().isFull = false;
		}
		if (!GameData.Instance.isFull)
		{
			MyChartBManager manager = new MyChartBManager();
			manager.Init();
			manager.SetImpressionsUseActivities(true);
			manager.CacheMoreApps();
			manager.CacheInterstitial("horses2");
		}
	}
	
	public virtual void OnGUI()
	{
		// The iPad3 flag is tested before the retina flag, so a device that reports both gets the
		// 32 skin.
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
		if (GUI.Button(new Rect(Screen.width * 0.75f, Screen.height * 0.25f, Screen.width * 0.15f, Screen.height * 0.1f), "Start"))
		{
			audio.Play();
			GameData.GetInstance().LoadOrCreate();
			// The reference is nulled after unloading so that UnloadUnusedAssets and the GC run
			// can reclaim the texture before the level changes.
			Resources.UnloadAsset(someTexture);
			someTexture = null;
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
			Application.LoadLevel("Scene_Loading");
		}
	}
	
	public virtual void Main()
	{
	}
	
}
