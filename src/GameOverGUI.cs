using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game-over screen: each label keeps its editor text as a prefix, and the live value is appended
/// to it every frame.
/// </summary>
public class GameOverGUI : MonoBehaviour {

	public GameManager gameManager;

	// UI objects in game
	public Text diamondText;
	public Text scoreText;
	public Text bestScoreText;

	private string originalDiamondText;
	private string originalScoreText;
	private string originalBestScoreText;


	// Use this for initialization
	void Start () {
		// Captured before the first Update. Each Update rebuilds the labels from these prefixes,
		// so the prefix is not repeated.
		originalDiamondText = diamondText.text;
		originalScoreText = scoreText.text;
		originalBestScoreText = bestScoreText.text;
	}
	
	// Update is called once per frame
	void Update () {
		// write text below
		diamondText.text = originalDiamondText + gameManager.scoreHandler.specialPoints.ToString();

		bestScoreText.text = originalBestScoreText + gameManager.scoreHandler.highScore.ToString();

		scoreText.text = originalScoreText + gameManager.scoreHandler.score.ToString();
	}

	// onClick

	public void onShareClick(){
		gameManager.shareManager.share();
	}


	public void onRetryButtonClick(){
		
		gameManager.activateMainMenu ();
	}

	public void onWatchAdAndContinueButtonClick(){
		// Subscribed once, before the ad is shown, so that the reward callback resumes the run.
		AdController.instance.OnRewardedUser -= gameManager.continueGame;
		AdController.instance.OnRewardedUser += gameManager.continueGame;
		AdController.instance.ShowRewardedAd ();
	}
}
