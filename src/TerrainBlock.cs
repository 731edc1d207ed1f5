using UnityEngine;

/// <summary>
/// One block of the path. A swipe block is built out of line and slides back into correctPosition.
/// </summary>
public class TerrainBlock : MonoBehaviour {

	// The axis a swipe block slides along: right along x, forward along z.
	public enum BuildDirection {forward, right}
	public BuildDirection buildDirection;

	// child at the block's top centre, which the ball heads for when this block is a turning point
	public GameObject pointToReachChild;

	public bool isSwipeCube;
	public Vector3 correctPosition;

	public float moveVelocity = 10f;
	public float colorLerpVelocity = 5f;

	private Renderer blockRenderer;
	private Color pathColor;
	private Vector3 targetPosition;
	private bool isMoving;
	private bool isLerpingColor;

	void Awake () {
		blockRenderer = GetComponent<Renderer> ();
		// the prefab's colour is the path's
		pathColor = blockRenderer.material.color;
	}

	// Update is called once per frame
	void Update () {
		if (isMoving) {
			transform.position = Vector3.MoveTowards (transform.position, targetPosition, moveVelocity * Time.deltaTime);
		}
		if (isLerpingColor) {
			blockRenderer.material.color = Color.Lerp (blockRenderer.material.color, pathColor, colorLerpVelocity * Time.deltaTime);
		}
	}

	// slides the block to pos over the next frames
	public void move(Vector3 pos){
		targetPosition = pos;
		isMoving = true;
	}

	public void stopMove(){
		isMoving = false;
	}

	public void startLerpingColor(){
		isLerpingColor = true;
	}

	public float distanceToCoverWhenSwiped(){
		return Vector3.Distance (transform.position, correctPosition);
	}
}
