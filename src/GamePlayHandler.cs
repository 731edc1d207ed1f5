/*
 * Each frame of the game state, steps the player toward the front of the terrain's turningPoints
 * list, then turns it and drops that point on arrival. It turns each new swipe into a move of the
 * front block in swipeBlocks. A correct move removes that block from the list and raises
 * onCorrectSwipe; a wrong one raises onWrongSwipe and leaves the block for another try. Both lists
 * are used front first, so index 0 is always the current target.
 */
using System.Collections.Generic;
using UnityEngine;

public class GamePlayHandler : MonoBehaviour {

	private GameManager gameManger;
	private SwipeHandler swipeHandler;
	private TerrainGenerator terrainGenerator;
	private Player player;


	public delegate void OnCorrectSwipe();
	public delegate void OnWrongSwipe();

	public event OnCorrectSwipe onCorrectSwipe;
	public event OnWrongSwipe onWrongSwipe;

	// swiping handling
	private int lastSwipeID;

	// moving the last swiped cube up
	TerrainBlock lastSwipedCube;
	private float swipeAnimationVelocity = 4f;


	void Awake () {
		
	}

	// Use this for initialization
	void Start () {
		// Done in Start because GameManager fills these fields in its Awake, which runs before any
		// Start.
		gameManger = GetComponent<GameManager> ();
		swipeHandler = gameManger.swipeHandler;
		terrainGenerator = gameManger.terrainGenerator;
		player = gameManger.player;
	}

	// Update is called once per frame
	void Update () {

		if (gameManger.gameState == GameManager.GameState.game) {
			movePlayerOverTerrain ();

			// Halts the last swiped block once the player starts dying.
			if (player.deathHandler.isDying && lastSwipedCube != null) {
				lastSwipedCube.stopMove ();
			}


			// Comparing swipeID makes each swipe act once, even while isSwiping stays true over
			// several frames.
			if (swipeHandler.isSwiping && lastSwipeID != swipeHandler.swipeID && !player.deathHandler.isDying) {
				lastSwipeID = swipeHandler.swipeID;
				float dis = Vector3.Distance (player.transform.position, terrainGenerator.swipeBlocks [0].transform.position);
				// Swipes are ignored while the player is within 2 units of the front swipe block.
				if (dis > 2f) {
					performCubeSwipe ();
				}

			}
		}
	}

	// moves the character towards the next turning point and turns it there
	void movePlayerOverTerrain(){
		if (terrainGenerator.turningPoints.Count > 0) {
			Vector3 moveTo = terrainGenerator.turningPoints [0].pointToReachChild.transform.position;
			player.move (moveTo);

			// Exact equality works because MoveTowards returns the target itself once it is within
			// one step, and move pins y, so only x and z are compared.
			if (player.transform.position.x == moveTo.x) {
				if (player.transform.position.z == moveTo.z) {
					player.switchDirection ();
					terrainGenerator.turningPoints.RemoveAt (0);
				}
			}
		}
	}


	/// <summary>
	/// Right swipes add distanceToCoverWhenSwiped on the block's build axis and other swipes
	/// subtract it. For example, a right-built block at x 3 with distance 2 goes to x 5 on a right
	/// swipe, which is correct only if correctPosition.x is 5. A build direction other than right
	/// or forward leaves newPos at zero.
	/// </summary>
	public void performCubeSwipe(){
		Vector3 newPos = new Vector3();
		TerrainBlock currentBlock = terrainGenerator.swipeBlocks[0];
		if (currentBlock.buildDirection == TerrainBlock.BuildDirection.right) {
			if (swipeHandler.swipeDirection == SwipeHandler.SwipeDirection.right) {
				newPos = new Vector3 (currentBlock.transform.position.x + currentBlock.distanceToCoverWhenSwiped (),
					currentBlock.transform.position.y, currentBlock.transform.position.z);
			} else {
				newPos = new Vector3 (currentBlock.transform.position.x - currentBlock.distanceToCoverWhenSwiped (),
					currentBlock.transform.position.y, currentBlock.transform.position.z);
			}
		}

		if (currentBlock.buildDirection == TerrainBlock.BuildDirection.forward) {
			if (swipeHandler.swipeDirection == SwipeHandler.SwipeDirection.right) {
				newPos = new Vector3 (currentBlock.transform.position.x, currentBlock.transform.position.y
					, currentBlock.transform.position.z + currentBlock.distanceToCoverWhenSwiped ());
			} else {
				newPos = new Vector3 (currentBlock.transform.position.x, currentBlock.transform.position.y
					, currentBlock.transform.position.z - currentBlock.distanceToCoverWhenSwiped ());
			}
		}


		currentBlock.move (newPos);

		if (newPos == currentBlock.correctPosition) {
			currentBlock.startLerpingColor ();
			currentBlock.isSwipeCube = false;
			// Removing it makes the next swipe act on the following block.
			terrainGenerator.swipeBlocks.Remove (currentBlock);
			onCorrectSwipe ();
		}else {
			onWrongSwipe ();
		}

		lastSwipedCube = currentBlock;
	}

	// return true if last swipe target is visible by camera
	public bool isTargetPointVisibleByCamera(){

		// Get distance between character and target point
		float distance = Vector3.Distance(player.transform.position, terrainGenerator.turningPoints[0].transform.position);
		// return true if less than the distance want to be visible
		if (distance < 5) {
			// Needs at least one turning point, since index 0 is read.
			return true;
		} else {
			return false;
		}
	}

	// return current terrain block that is turning point now
	public TerrainBlock currentTurningPoint()
	{
		return terrainGenerator.turningPoints [0];
	}
}
