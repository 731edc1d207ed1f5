// Stand-in for the analytics SDK: it prints each screen change it is told of.
using UnityEngine;

public static class FacebookIntegration {
	public static void ScreenChange (string screen) {
		Debug.Log ("analytics: screen " + screen);
	}
}
