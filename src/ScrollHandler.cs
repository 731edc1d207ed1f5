using UnityEngine;

/// <summary>
/// While the screen is held, positionVariation is the pointer's x move this frame, in pixels. On
/// release scrollPower takes the last move and eases to exactly 0.
/// </summary>
public class ScrollHandler : MonoBehaviour {

	public float positionVariation;
	public float scrollPower;

	public float scrollFriction = 10f;
	// below this the strip stops
	public float minScrollPower = 0.5f;

	private float lastPointerX;

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButton (0)) {
			positionVariation = Input.GetMouseButtonDown (0) ? 0 : Input.mousePosition.x - lastPointerX;
			scrollPower = positionVariation;
		} else {
			scrollPower = Mathf.Lerp (scrollPower, 0, scrollFriction * Time.deltaTime);
			if (Mathf.Abs (scrollPower) < minScrollPower) {
				scrollPower = 0;
			}
		}
		lastPointerX = Input.mousePosition.x;
	}
}
