/*
 * Stores the high score, special points, bought items and current texture ID in PlayerPrefs under
 * four fixed keys. The bought items are kept as one string of IDs, each followed by a comma.
 * Integer getters return 0 when a key was never set.
 */
using UnityEngine;

public class PrefsManager : MonoBehaviour {

	private GameManager gameManager;

	public const string highScorePrefsKey = "highscore";
	public const string specialPointsPrefsKey = "specialPoints";
	public const string boughtItemsPrefsKey = "boughtObjects";
	public const string currentItemPrefsKey = "currentObject";



	void Awake()
	{
		gameManager = GetComponent<GameManager> ();
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	// Setter

	public void setCurrentItemTexture (int TextureID){
		PlayerPrefs.SetInt (currentItemPrefsKey, TextureID);
	}

	public int getCurrentItemTexture(){
		// Unset gives 0, so the first texture is current by default.
		return PlayerPrefs.GetInt (currentItemPrefsKey);
	}

	// Bought items
	public void setBoughtItems(string ItemsToSaveString)
	{
		PlayerPrefs.SetString (boughtItemsPrefsKey, ItemsToSaveString);
	}

	public string getBoughtItems()
	{
		string boughtItems = PlayerPrefs.GetString (boughtItemsPrefsKey);
		// A missing key reads as an empty string, and the "0," fallback marks item 0 as bought in
		// the same format the shop writes.
		if (boughtItems == string.Empty) {
			return "0,";
		}
		return PlayerPrefs.GetString (boughtItemsPrefsKey);
	}
		
	public void setHighScore(int score)
	{
		PlayerPrefs.SetInt (highScorePrefsKey, score);
	}

	public void setSpcialPoints(int specialPoints)
	{
		PlayerPrefs.SetInt (specialPointsPrefsKey, specialPoints);
	}

	public int getHighScore()
	{
		return PlayerPrefs.GetInt (highScorePrefsKey);
	}

	public int getSpecialPoints()
	{
		return PlayerPrefs.GetInt (specialPointsPrefsKey);
	}
}
