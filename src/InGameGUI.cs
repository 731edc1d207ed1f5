using UnityEngine;
using UnityEngine.UI;

public class InGameGUI : MonoBehaviour {

	public GameManager gameManager;

	public Text scoreText;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// During the resume countdown this shows the seconds left, rounded, for example 2.6 shows
		// as 3. Otherwise it shows the score.
		scoreText.text = gameManager.player.resumeTime > 0? Mathf.RoundToInt(gameManager.player.resumeTime).ToString(): gameManager.scoreHandler.score.ToString();
	}
}
