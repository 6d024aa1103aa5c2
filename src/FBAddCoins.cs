using UnityEngine;

[System.Serializable]
public class FBAddCoins : MonoBehaviour
{
    // Use this for initialization
    public virtual void Start()
    {
	}
	
	// Update is called once per frame
	public virtual void Update()
    {
	}
	
	public virtual void AddCoins() {
		// The cashFB key marks the bonus as granted, so the 50 coins are added once per stored
		// preferences.
		if (!PlayerPrefs.HasKey("cashFB")) {
			GameData.Instance.userData.playerData.cash += 50;
			PlayerPrefs.SetFloat("cash", GameData.Instance.userData.playerData.cash);
			PlayerPrefs.SetInt("cashFB", 1);
		}
	}
}
