using UnityEngine;

public class RotatingBallEffect : MonoBehaviour {

	public GameManager gameManager;
	public float speed = 300;

	// Update is called once per frame
	void Update () {
		// Spins about x only during play and stops in the menu and at game over.
		if (gameManager.gameState == GameManager.GameState.game) {
			transform.Rotate (speed*Time.deltaTime, 0, 0);
		}
	}
}
