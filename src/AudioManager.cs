using UnityEngine;

/// <summary>
/// Plays the button click, and a sound on each correct and each wrong swipe.
/// </summary>
public class AudioManager : MonoBehaviour {

	public bool soundEnabled = true;

	private AudioSource audioSource;
	public AudioClip buttonClickSound;
	public AudioClip correctSwipeSound;
	public AudioClip wrongSwipeSound;

	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource> ();
		GamePlayHandler gamePlayHandler = GetComponent<GamePlayHandler> ();
		gamePlayHandler.onCorrectSwipe += playCorrectSwipeSound;
		gamePlayHandler.onWrongSwipe += playWrongSwipeSound;
	}

	public void playButtonClickSound(){
		audioSource.PlayOneShot (buttonClickSound);
	}

	void playCorrectSwipeSound(){
		audioSource.PlayOneShot (correctSwipeSound);
	}

	void playWrongSwipeSound(){
		audioSource.PlayOneShot (wrongSwipeSound);
	}
}
