// Stand-in for the platform's leaderboard service: it keeps the scores reported to it while the
// program runs and prints them, best first, when asked to show the leaderboard.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Leaderboard : MonoBehaviour {
	private List<int> scores = new List<int> ();

	public void reportScore (int score) {
		scores.Add (score);
		Debug.Log ("leaderboard: score " + score + " reported");
	}

	public void showLeaderboard () {
		Debug.Log ("leaderboard: " + string.Join (", ", scores.OrderByDescending (s => s)));
	}
}
