using UnityEngine;

/// <summary>
/// On the ball. Player sets isDying when the ball leaves the path; then the ball drops, and timeToDie
/// seconds later it is dead and the game is over.
/// </summary>
public class DeathHandler : MonoBehaviour {

	public GameManager gameManager;

	public bool isDying;
	public bool isDead;
	public float timeToDie = 2.5f;
	public float fallAcceleration = 9.8f;

	private float dyingTime;

	// Update is called once per frame
	void Update () {
		if (!isDying) {
			dyingTime = 0;
		} else if (!isDead) {
			// the ball drops through the gap
			dyingTime += Time.deltaTime;
			transform.position = transform.position + Vector3.down * (fallAcceleration * dyingTime * Time.deltaTime);
			if (dyingTime >= timeToDie) {
				isDead = true;
				gameManager.onGameOver ();
			}
		}
	}
}
