/*
 * Refreshes the menu labels every frame by appending score handler values to each label's authored
 * text, which is captured once in Start. Buttons pass the player to the GUI manager, audio,
 * leaderboard or game manager, and most also play a click sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuGUI : MonoBehaviour {

	public GameManager gameManager;

	// UI objects in game
	public Text diamondText;
	public Text numberOfGamesText;
	public Text bestScoreText;
	public Button soundButton;

	private string originalDiamondText;
	private string originalNumberOfGamesText;
	private string originalBestScoreText;

	// Textures
	public Sprite soundEnabledButtonTexture;
	public Sprite soundDisabledButtonTexture;

	// Use this for initialization
	void Awake () {
		
	}
	void Start () {
		
		// The authored text becomes a fixed prefix; without keeping it, Update would append values
		// onto its own previous output every frame.
		originalDiamondText = diamondText.text;
		originalNumberOfGamesText = numberOfGamesText.text;
		originalBestScoreText = bestScoreText.text;
	}

	// Update is called once per frame
	void Update () {
		// write text below
		diamondText.text = originalDiamondText + gameManager.scoreHandler.specialPoints.ToString();

		bestScoreText.text = originalBestScoreText + gameManager.scoreHandler.highScore.ToString();

		numberOfGamesText.text = originalNumberOfGamesText +  gameManager.scoreHandler.numberOfGames.ToString();
	}


	// handling the clikc of each button

	public void onShopClick(){
		gameManager.guiManager.activateShopGUI ();
		gameManager.audioManager.playButtonClickSound ();
		FacebookIntegration.ScreenChange ("Shop");
	}
		

	// hides the menu's canvas
	public void deactivateCanvas(){
		// Deactivating the GameObject also stops this component's Update.
		gameObject.SetActive (false);
	}

	// onTapToStart
	public void onTapToStart()
	{
		// GUI is switched first; the state change then lets the gameplay Update begin moving the
		// player.
		gameManager.guiManager.mainMenuGUI.deactivateCanvas();
		gameManager.guiManager.activateInGameGUI ();
		gameManager.startGame ();
	}

	public void onRateClikc()
	{
		gameManager.audioManager.playButtonClickSound ();
		FacebookIntegration.ScreenChange ("Rate us");
	}

	public void onLeaderboardClick(){
		gameManager.audioManager.playButtonClickSound ();
		gameManager.leaderboard.showLeaderboard ();
		FacebookIntegration.ScreenChange ("Leaderboard");
	}

	public void onNoAdsClick(){
		gameManager.audioManager.playButtonClickSound ();
	}

	public void onMuteSoundClick(){
		// AudioListener.volume scales all audio, so 0 mutes the whole game and 1 restores it.
		gameManager.audioManager.soundEnabled = !gameManager.audioManager.soundEnabled;

		if (gameManager.audioManager.soundEnabled) {
			AudioListener.volume = 1;
			soundButton.image.sprite = soundEnabledButtonTexture;
		} else {
			
			soundButton.image.sprite = soundDisabledButtonTexture;
			AudioListener.volume = 0;
		}
		// Played after the volume change, so it is heard only when sound is switched on.
		gameManager.audioManager.playButtonClickSound ();
	}
}
