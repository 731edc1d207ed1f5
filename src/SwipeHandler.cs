using UnityEngine;

/// <summary>
/// A press that moves far enough sideways is one swipe: swipeID goes up by one, and isSwiping stays
/// true until the release.
/// </summary>
public class SwipeHandler : MonoBehaviour {

	public enum SwipeDirection {left, right}
	public SwipeDirection swipeDirection;

	public int swipeID;
	public bool isSwiping;
	// in pixels
	public float minSwipeDistance = 100f;

	private Vector3 pressPosition;

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			pressPosition = Input.mousePosition;
		}

		if (!Input.GetMouseButton (0)) {
			isSwiping = false;
		} else if (!isSwiping && Mathf.Abs (Input.mousePosition.x - pressPosition.x) >= minSwipeDistance) {
			swipeID++;
			isSwiping = true;
			swipeDirection = Input.mousePosition.x > pressPosition.x ? SwipeDirection.right : SwipeDirection.left;
		}
	}
}
