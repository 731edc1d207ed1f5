using UnityEngine;

/// <summary>
/// On the ball. Player sets isDying when the ball leaves the path; timeToDie seconds later the ball
/// is dead and the game is over.
/// </summary>
public class DeathHandler : MonoBehaviour {

	public GameManager gameManager;

	public bool isDying;
	public bool isDead;
	public float timeToDie = 2.5f;

	private float dyingTime;

	// Update is called once per frame
	void Update () {
		if (!isDying) {
			dyingTime = 0;
		} else if (!isDead) {
			dyingTime += Time.deltaTime;
			if (dyingTime >= timeToDie) {
				isDead = true;
				gameManager.onGameOver ();
			}
		}
	}
}
