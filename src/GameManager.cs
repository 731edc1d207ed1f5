/*
 * Holds the menu, game and gameover state that other components poll, and moves between those
 * states. Awake fetches sibling components on the same GameObject, while player must be assigned
 * in the inspector. A run goes startGame, then onGameOver, then either continueGame, which resumes
 * the player where it left the ground, or activateMainMenu, which resets score, terrain and
 * player.
 */
using UnityEngine;


public class GameManager : MonoBehaviour {

	// External scripts manger game
	public Player player;
	public TerrainGenerator terrainGenerator;
	public GamePlayHandler gamePlayHandler;
	public SwipeHandler swipeHandler;
	public ScoreHandler scoreHandler;
	public GUIManager guiManager;
	public PrefsManager prefsManager;
	public ShopHandler shopHandler;
	public AudioManager audioManager;
	public Leaderboard leaderboard;
	public ShareManager shareManager;

	// game state
	public enum GameState {menu, game, gameover};
	public GameState gameState;

	// continue button
	public GameObject continueButton;
	/// <summary>
	/// True once a continue has been offered in the current run; only reset clears it, so each run
	/// gets at most one continue.
	/// </summary>
	private bool isContinue = false;
	public int minContinueScore = 15;

	void Awake(){
		// setting target framerate
		Application.targetFrameRate = 60;
		// get external scripts
		terrainGenerator = GetComponent<TerrainGenerator> ();
		swipeHandler = GetComponent<SwipeHandler> ();
		gamePlayHandler = GetComponent<GamePlayHandler> ();
		scoreHandler = GetComponent<ScoreHandler> ();
		shopHandler = GetComponent<ShopHandler> ();
		guiManager = GetComponent<GUIManager> ();
		prefsManager = GetComponent<PrefsManager> ();
		audioManager = GetComponent<AudioManager> ();
		shareManager = GetComponent<ShareManager> ();
		leaderboard = GetComponent<Leaderboard> ();
	}



	// Use this for initialization
	void Start () {
		FacebookIntegration.ScreenChange ("Main menu");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void startGame()
	{
		gameState = GameState.game;
		FacebookIntegration.ScreenChange ("Game play");
	}

	public void activateMainMenu(){
		reset ();
		gameState = GameState.menu;
		guiManager.activateMainMenuGUI ();
		FacebookIntegration.ScreenChange ("Main menu");
	}

	/// <summary>
	/// Does not call reset, so score and terrain carry over from the run that ended.
	/// </summary>
	public void continueGame(){
		resume ();
		gameState = GameState.game;
		guiManager.activateInGameGUI ();
	}

	public void onGameOver(){
		gameState = GameState.gameover;
		reportScoreToLeaderboard ();
		scoreHandler.incrementNumberOfGames ();
		guiManager.activateGameOverGUI ();
		FacebookIntegration.ScreenChange ("Game over");
		// With minContinueScore 15 and score 20, the first game over sets true, so the button
		// shows and no video ad plays; after continuing, the next game over gives false, so the
		// button hides and the ad plays; a score of 10 always gives false.
		isContinue = scoreHandler.score >= minContinueScore && !isContinue;
		continueButton.SetActive (isContinue);
		if (!isContinue) {
			AdController.instance.ShowVideoAd ();
		}
	}

	public void reset(){
		isContinue = false;
		scoreHandler.reset ();
		terrainGenerator.reset ();
		player.reset ();
	}
	public void resume(){
		player.resume ();
	}

	public void reportScoreToLeaderboard(){
		leaderboard.reportScore (scoreHandler.score);
	}
}
