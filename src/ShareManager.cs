using UnityEngine;

/// <summary>
/// Shares the score with the store link, built as SocialMedia builds it.
/// </summary>
public class ShareManager : MonoBehaviour {

	private GameManager gameManager;

	public string shareUrl = "https://twitter.com/intent/tweet?text=";
	public string shareMessage = "I scored {0} points! Can you beat me? ";

	void Awake () {
		gameManager = GetComponent<GameManager> ();
	}

	public void share(){
		string storeLink = "https://play.google.com/store/apps/details?id=" + Application.identifier;
		string text = string.Format (shareMessage, gameManager.scoreHandler.score) + storeLink;
		Application.OpenURL (shareUrl + System.Uri.EscapeDataString (text));
	}
}
