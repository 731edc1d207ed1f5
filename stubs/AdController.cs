// Stand-in for the ad network: it prints the ads it is asked to show. A rewarded ad is watched to
// the end, so the user is rewarded at once.
using System;
using UnityEngine;

public class AdController {
	public static AdController instance = new AdController ();

	public event Action OnRewardedUser;

	public void ShowVideoAd () {
		Debug.Log ("ad: video");
	}

	public void ShowRewardedAd () {
		Debug.Log ("ad: rewarded video");
		OnRewardedUser?.Invoke ();
	}
}
