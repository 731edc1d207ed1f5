using UnityEngine;

/// <summary>
/// The run's score, the best score, the diamonds (specialPoints) and the games played. Best score
/// and diamonds are loaded through PrefsManager and saved there whenever they change.
/// </summary>
public class ScoreHandler : MonoBehaviour {

	private GameManager gameManager;

	public int score;
	public int highScore;
	public int specialPoints;
	public int numberOfGames;

	// Use this for initialization
	void Start () {
		gameManager = GetComponent<GameManager> ();
		highScore = gameManager.prefsManager.getHighScore ();
		specialPoints = gameManager.prefsManager.getSpecialPoints ();
		gameManager.gamePlayHandler.onCorrectSwipe += onCorrectSwipe;
		gameManager.player.onDiamondHit += onDiamondHit;
	}

	// each block set right scores a point
	void onCorrectSwipe(){
		score++;
		if (score > highScore) {
			highScore = score;
			gameManager.prefsManager.setHighScore (highScore);
		}
	}

	void onDiamondHit(){
		specialPoints++;
		gameManager.prefsManager.setSpcialPoints (specialPoints);
	}

	public void removeSpecialPoints(int points){
		specialPoints -= points;
		gameManager.prefsManager.setSpcialPoints (specialPoints);
	}

	public void incrementNumberOfGames(){
		numberOfGames++;
	}

	public void reset(){
		score = 0;
	}
}
