using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the path of unit blocks from the prefabs. Segments go forward (+z) and right (+x) in turn,
/// and the last block of each is a turning point. From the second segment on, each segment has one
/// swipe block, built out of line across the path. Update keeps a few turning points and a swipe
/// block queued.
/// </summary>
public class TerrainGenerator : MonoBehaviour {

	private GameManager gameManager;

	// prefabs
	public GameObject blockPrefab;
	public GameObject diamondPrefab;

	public int minBlocksInSegment = 3;
	public int maxBlocksInSegment = 6;
	public int turningPointsAhead = 3;
	// about one block in diamondRarity carries a diamond
	public int diamondRarity = 4;
	public float swipeBlockOffset = 2f;
	public Color swipeBlockColor;

	// queued in path order
	public List<TerrainBlock> turningPoints = new List<TerrainBlock> ();
	public List<TerrainBlock> swipeBlocks = new List<TerrainBlock> ();

	private List<GameObject> blocks = new List<GameObject> ();
	private Vector3 lastBlockPosition;
	private int builtSegments;

	// Use this for initialization
	void Start () {
		gameManager = GetComponent<GameManager> ();
		reset ();
	}

	// Update is called once per frame
	void Update () {
		// a swipe block stays queued even when the player fills them faster than the ball rolls
		while (turningPoints.Count < turningPointsAhead || swipeBlocks.Count == 0) {
			buildSegment ();
		}
	}

	// destroys the path and builds it anew, its first block under the ball's start
	public void reset(){
		foreach (GameObject block in blocks) {
			Destroy (block);
		}
		blocks.Clear ();
		turningPoints.Clear ();
		swipeBlocks.Clear ();
		Vector3 start = gameManager.player.originalPosition;
		lastBlockPosition = new Vector3 (start.x, 0, start.z - 1);
		builtSegments = 0;
		Update ();
	}

	private void buildSegment(){
		// segments go forward, then right, in turn
		bool forward = builtSegments % 2 == 0;
		Vector3 step = forward ? new Vector3 (0, 0, 1) : new Vector3 (1, 0, 0);
		int length = Random.Range (minBlocksInSegment, maxBlocksInSegment + 1);
		// neither the first nor the last block, and none in the first segment
		int swipeIndex = builtSegments == 0 ? -1 : Random.Range (1, length - 1);
		TerrainBlock block = null;

		for (int i = 0; i < length; i++) {
			lastBlockPosition = lastBlockPosition + step;
			block = Instantiate (blockPrefab).GetComponent<TerrainBlock> ();
			block.transform.position = lastBlockPosition;
			blocks.Add (block.gameObject);

			if (i == swipeIndex) {
				// out of line across the path, so it slides along the other axis
				block.buildDirection = forward ? TerrainBlock.BuildDirection.right : TerrainBlock.BuildDirection.forward;
				float offset = Random.Range (0, 2) == 0 ? -swipeBlockOffset : swipeBlockOffset;
				block.correctPosition = lastBlockPosition;
				block.transform.position = lastBlockPosition + new Vector3 (step.z, 0, step.x) * offset;
				block.isSwipeCube = true;
				block.GetComponent<Renderer> ().material.color = swipeBlockColor;
				swipeBlocks.Add (block);
			} else if (builtSegments > 0 && Random.Range (0, diamondRarity) == 0) {
				// at the ball's height
				GameObject diamond = Instantiate (diamondPrefab);
				diamond.transform.parent = block.transform;
				diamond.transform.position = new Vector3 (lastBlockPosition.x, gameManager.player.originalPosition.y, lastBlockPosition.z);
			}
		}

		turningPoints.Add (block);
		builtSegments++;
	}
}
