/*
 * Moves the player kinematically toward points given by the gameplay handler and swaps between two
 * facings at turns. Leaving a collision with nothing below starts dying, and the speed then eases
 * toward zero; leaving one with ground below saves position and speed for a later resume. resume
 * puts the player back there and starts a three second countdown, after which Update restores the
 * saved speed.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	public enum MovementDirection {left, right}
	public MovementDirection movementDirection;

	public float movementVelocity = 5.0f;

	public Vector3 originalPosition;

	public DeathHandler deathHandler;
	public Collider playerCollider;
	public MeshRenderer playerRenderer;
	public GameObject playerParticle;

	// Resume the game 
	private Vector3 lastPosition;
	private float lastVelocity;
	/// <summary>
	/// -1 means no countdown is running; any positive value is seconds left.
	/// </summary>
	public float resumeTime = -1;
	private float originalMovementVelocity;

	void Awake()
	{
		originalPosition = transform.position;
		deathHandler = GetComponent<DeathHandler> ();
	}

	// Use this for initialization
	void Start () {
		originalMovementVelocity = movementVelocity;
		movementDirection = MovementDirection.right;
	}

	// Update is called once per frame
	void Update () {
		// After resume sets 3, about 180 frames at 60 fps bring it to zero or below, and the next
		// frame sets -1 and restores lastVelocity.
		if (resumeTime > 0) {
			resumeTime -= Time.deltaTime;
		} else if (resumeTime != -1) {
			resumeTime = -1;
			movementVelocity = lastVelocity;
		}
		if (deathHandler.isDying) {
			// At 60 fps the factor is about 0.033, so 5 drops to about 4.83 in one frame and the
			// speed shrinks steadily toward zero.
			movementVelocity = Mathf.Lerp (movementVelocity, 0f, 2f * Time.deltaTime);
		}
	}

	void LateUpdate () {
	}

	// functions 
	// move the player over the terrain. No rigid physics used
	public void move(Vector3 targetPoint)
	{
		// Locks height to the start height, so only x and z change along the path.
		targetPoint.y = originalPosition.y;
		transform.position = Vector3.MoveTowards (transform.position, targetPoint, movementVelocity * Time.deltaTime);
	}


	// player swtich between left and right direction
	public void switchDirection () {
		if (movementDirection == MovementDirection.right) {
			movementDirection = MovementDirection.left;
			transform.rotation = Quaternion.Euler (0, 90, 0);
		} else {
			movementDirection = MovementDirection.right;
			transform.rotation = Quaternion.Euler (0, 0, 0);
		}
	}


	// colliding with terrain
	void OnCollisionExit(Collision collisionInfo)
	{
		// With no distance given, the ray is unlimited, so any collider anywhere below counts as
		// ground.
		if (!Physics.Raycast (transform.position, Vector3.down)) {
			if (!deathHandler.isDying) {
				playerCollider.enabled = false;
				deathHandler.isDying = true;
			}
		} else {
			lastPosition = transform.position;
			lastVelocity = movementVelocity;
		}
	}

	// setting player texture
	public void setPlayerTexture(Texture texture){
		playerRenderer.material.mainTexture = texture;
	}

	// onTriggerEnter - used for collecting Diamoond
	public delegate void OnDiamondHit();
	public event OnDiamondHit onDiamondHit;

	void OnTriggerEnter(Collider collider) {
		// Any trigger touched is hidden and counts as a diamond.
		collider.gameObject.SetActive (false);
		onDiamondHit ();
	}
		
	// Reset player to original position
	public void reset(){
		playerCollider.enabled = true;
		playerParticle.SetActive (false);
		transform.position = originalPosition;
		playerParticle.SetActive (true);
		// originalMovementVelocity is captured in Start, before any dying slowdown.
		movementVelocity = originalMovementVelocity;
		movementDirection = MovementDirection.right;
		transform.rotation = Quaternion.Euler (0, 0, 0);
		deathHandler.isDying = false;
		deathHandler.isDead = false;
	}

	// Resume

	public void resume(){
		playerCollider.enabled = true;
		playerParticle.SetActive (false);
		transform.position = lastPosition;
		playerParticle.SetActive (true);
		deathHandler.isDying = false;
		deathHandler.isDead = false;
		resumeTime = 3;
	}
}
