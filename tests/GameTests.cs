/*
 * Plays the game headless through Scene's wait, click, drag and show calls and checks the menu
 * text, the objects' state, the saved prefs and the lines Debug.Log prints. Each test first calls
 * start, which gives the scene its own prefs file, seeds UnityEngine.Random with 1 and sends
 * console output into a StringWriter, so the printed sounds, links, ads and analytics can be
 * asserted. Test parallelization is turned off because all of this lives in static state:
 * PlayerPrefs.path, Console.Out, Random, AudioListener.volume and Input.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// xUnit creates a fresh instance for each test, so this starts empty every time; it keeps
	/// growing if start is called twice within one test.
	/// </summary>
	StringWriter output = new StringWriter ();
	Scene scene;

	// a fresh scene on its own prefs file, with the random seed set, after its first frame
	void start (string prefs = "") {
		// A new temporary file on each start, so progress saved by one scene never reaches
		// another; the prefs text is written as key=value lines.
		PlayerPrefs.path = Path.GetTempFileName ();
		File.WriteAllText (PlayerPrefs.path, prefs);
		// Seeds UnityEngine.Random, so any draw from it, and any expectation that rests on the
		// path it produces, repeats on each run.
		UnityEngine.Random.InitState (1);
		// Debug.Log in the stub writes with Console.WriteLine, so from here on every printed line
		// lands in output.
		Console.SetOut (output);
		scene = new Scene ();
		// One frame of 1/60 s, the same as the stub's Time.deltaTime.
		scene.wait (1 / 60f);
	}

	void play () {
		start ();
		scene.click ("play");
	}

	[Fact]
	public void startShowsSavedProgressAndSkin () {
		// Saved prefs are separated by newlines; boughtObjects holds indexes, each followed by a
		// comma.
		start ("highscore=7\nspecialPoints=4\nboughtObjects=0,2,\ncurrentObject=2");
		Assert.StartsWith ("Menu: Diamonds: 4 | Games played: 0 | Best: 7\n", scene.show ());
		Assert.Equal ("skin2", scene.player.playerRenderer.material.mainTexture.name);
	}

	TerrainBlock nextSwipeBlock {
		get { return scene.gameManager.terrainGenerator.swipeBlocks [0]; }
	}

	// the swipe that slides the next swipe block towards its slot
	float rightWay () {
		// toSlot is taken from the block to its slot.
		Vector3 toSlot = nextSwipeBlock.correctPosition - nextSwipeBlock.transform.position;
		// Only the sign of x + z counts: a slot 2 units off along +x gives (2, 0, 0) and a drag of
		// 200, and one 2 units off along -z gives -200.
		return toSlot.x + toSlot.z > 0 ? 200 : -200;
	}

	void swipeTo (int score) {
		// At most 100 drags, so a swipe that never scores ends the loop instead of hanging it.
		for (int i = 0; i < 100 && scene.gameManager.scoreHandler.score < score; i++) {
			scene.drag (rightWay ());
		}
	}

	void fall () {
		// Up to 60 one-second waits, stopping once the state leaves game.
		for (int i = 0; i < 60 && scene.gameManager.gameState == GameManager.GameState.game; i++) {
			scene.wait (1);
		}
	}

	[Fact]
	public void theBallRollsToTheTurningPointTurnsAndSpins () {
		play ();
		Vector3 corner = scene.gameManager.terrainGenerator.turningPoints [0].transform.position;
		// At 5 units a second, a corner at z 10 is reached after 2 s, so this waits 2.1 s to be
		// just past the turn.
		scene.wait (corner.z / 5 + 0.1f);
		Assert.Equal (corner.z, scene.player.transform.position.z);
		Assert.True (scene.player.transform.position.x > corner.x);
		Assert.Equal (90, scene.player.transform.rotation.eulerAngles.y);
		Assert.Equal (GameManager.GameState.game, scene.gameManager.gameState);
		Assert.Matches ("(?s)^Run: 0\n.*spin [1-9]", scene.show ());
	}

	[Fact]
	public void aWrongSwipeMovesTheBlockOffAndTheRightOneFillsTheSlot () {
		play ();
		TerrainBlock block = nextSwipeBlock;
		scene.drag (-rightWay ());
		scene.wait (0.2f);
		// Compared to 3 decimal places.
		Assert.Equal (4, block.distanceToCoverWhenSwiped (), 3);
		scene.drag (rightWay ());
		scene.wait (0.5f);
		// Vector3 == in the stub accepts any distance under 1e-5, so a slide that stops a hair
		// short still counts.
		Assert.True (block.transform.position == block.correctPosition);
		Assert.True (block.GetComponent<Renderer> ().material.color.b > 0.9f);
		Assert.Equal (1, scene.gameManager.scoreHandler.score);
		Assert.Equal (1, PlayerPrefs.GetInt ("highscore"));
		Assert.Contains ("sound: wrong\nsound: correct\n", output.ToString ());
	}

	[Fact]
	public void aSwipeNearTheBlockIsIgnored () {
		play ();
		TerrainBlock block = nextSwipeBlock;
		Vector3 start = block.transform.position;
		// Putting the ball on the block itself is what gets this drag ignored: nothing moves and
		// no sound is printed.
		scene.player.transform.position = start;
		scene.drag (rightWay ());
		Assert.True (block.transform.position == start);
		Assert.DoesNotContain ("sound:", output.ToString ());
	}

	[Fact]
	public void aSwipeBlockIsAlwaysQueuedAhead () {
		play ();
		swipeTo (6);
		Assert.NotEmpty (scene.gameManager.terrainGenerator.swipeBlocks);
	}

	[Fact]
	public void rollingOverADiamondHidesAndSavesIt () {
		play ();
		GameObject diamond = UnityEngine.Object.Instantiate (scene.gameManager.terrainGenerator.diamondPrefab);
		// One unit ahead of the ball's start at (0, 1, 0), so at 5 units a second it is reached
		// within the 0.2 s wait.
		diamond.transform.position = new Vector3 (0, 1, 1);
		scene.wait (0.2f);
		Assert.False (diamond.activeSelf);
		Assert.Equal (1, scene.gameManager.scoreHandler.specialPoints);
		Assert.Equal (1, PlayerPrefs.GetInt ("specialPoints"));
	}

	[Fact]
	public void aGapDropsTheBallAndEndsTheGame () {
		play ();
		scene.wait (3);
		// After 3 s the ball has dropped below 0 and slowed, but the game is not over yet; that
		// takes the next 3 s.
		Assert.True (scene.player.transform.position.y < 0 && scene.player.movementVelocity < 1);
		Assert.Equal (GameManager.GameState.game, scene.gameManager.gameState);
		scene.wait (3);
		Assert.StartsWith ("Game over: Score: 0 | Best: 0 | Diamonds: 0\n  buttons: share, retry\n", scene.show ());
		Assert.Equal (1, scene.gameManager.scoreHandler.numberOfGames);
		Assert.Contains ("leaderboard: score 0 reported\nanalytics: screen Game over\nad: video\n", output.ToString ());
	}

	[Fact]
	public void continueResumesOnGroundOnceARun () {
		play ();
		swipeTo (15);
		fall ();
		// Falling after 15 points shows no video ad and offers continue instead.
		Assert.DoesNotContain ("ad: video", output.ToString ());
		Assert.True (scene.click ("continue"));
		Assert.StartsWith ("Run: 3\n", scene.show ());
		Assert.Equal (1, scene.player.transform.position.y);
		scene.drag (rightWay ());
		scene.wait (3);
		Assert.Equal (5, scene.player.movementVelocity);
		Assert.StartsWith ("Run: 16\n", scene.show ());
		fall ();
		// A second fall in the same run no longer offers continue, and the ad comes last.
		Assert.False (scene.gameManager.continueButton.activeSelf);
		Assert.EndsWith ("ad: video\n", output.ToString ());
	}

	[Fact]
	public void retryGoesBackToTheMenuWithANewPath () {
		play ();
		TerrainBlock firstCorner = scene.gameManager.terrainGenerator.turningPoints [0];
		fall ();
		scene.click ("retry");
		Assert.StartsWith ("Menu: Diamonds: 0 | Games played: 1 | Best: 0\n", scene.show ());
		// Retry builds a new path, so the first corner is no longer the same object.
		Assert.NotSame (firstCorner, scene.gameManager.terrainGenerator.turningPoints [0]);
		Assert.True (scene.player.transform.position == new Vector3 (0, 1, 0));
		Assert.Equal (0, scene.gameManager.scoreHandler.score);
	}

	[Fact]
	public void shareOpensALinkWithTheScore () {
		play ();
		swipeTo (1);
		fall ();
		scene.click ("share");
		// The score is sent inside the link as URL-encoded text.
		Assert.Contains ("open URL: https://twitter.com/intent/tweet?text=I%20scored%201%20points", output.ToString ());
	}

	[Theory]
	[InlineData ("rate", "sound: click\nanalytics: screen Rate us\nopen URL: https://play.google.com/store/apps/details?id=com.example.zigzag\n")]
	[InlineData ("noads", "sound: click\n")]
	public void aMenuButtonClicksAndActs (string button, string printed) {
		start ();
		scene.click (button);
		Assert.EndsWith (printed, output.ToString ());
	}

	[Fact]
	public void theLeaderboardShowsTheReportedScores () {
		play ();
		swipeTo (1);
		fall ();
		scene.click ("retry");
		scene.click ("leaderboard");
		Assert.EndsWith ("sound: click\nleaderboard: 1\nanalytics: screen Leaderboard\n", output.ToString ());
	}

	[Fact]
	public void soundOffSilencesClicksUntilTurnedOn () {
		start ();
		scene.click ("sound");
		scene.click ("noads");
		// At volume 0 the stub's PlayOneShot prints nothing, so the click on noads leaves no sound
		// line.
		Assert.Equal (0, AudioListener.volume);
		Assert.Contains ("sound (sound off)", scene.show ());
		Assert.DoesNotContain ("sound:", output.ToString ());
		scene.click ("sound");
		Assert.Equal (1, AudioListener.volume);
		Assert.Contains ("sound (sound on)", scene.show ());
		Assert.EndsWith ("sound: click\n", output.ToString ());
	}

	// selects the third skin, priced 5, buys it and plays with it
	void buyThirdSkin () {
		scene.click ("shop");
		scene.drag (-100);
		scene.wait (1);
		scene.click ("locker");
		scene.click ("play");
	}

	[Fact]
	public void theShopSellsOnlyForEnoughDiamondsAndSkinsTheBall () {
		start ("specialPoints=4");
		scene.click ("shop");
		Assert.EndsWith ("selected skin0, price 0, unlocked, at x 0.00, scale 1.30", scene.show ());
		buyThirdSkin ();
		Assert.StartsWith ("Shop: 4 | 5\n  buttons: locker, back\n", scene.show ());
		// Raising the diamonds to 6 lets the same locker click buy the skin, leaving 1.
		scene.gameManager.scoreHandler.specialPoints = 6;
		scene.click ("locker");
		scene.click ("play");
		Assert.Matches ("^Menu: Diamonds: 1 .*\n.*\n.*skin skin2$", scene.show ());
		Assert.Equal ("0,2,", PlayerPrefs.GetString ("boughtObjects"));
		Assert.Equal (2, PlayerPrefs.GetInt ("currentObject"));
	}

	[Fact]
	public void theStripCoastsStopsAtTheEndsAndSnapsOnceStopped () {
		start ();
		scene.click ("shop");
		scene.drag (-100);
		Assert.Contains ("selected skin1, price 2, locked, at x 0.00, scale 1.00", scene.show ());
		scene.wait (1);
		Assert.EndsWith ("selected skin2, price 5, locked, at x 0.00, scale 1.30", scene.show ());
		scene.drag (-1000);
		scene.wait (1);
		Assert.Matches ("selected skin4, price 20, locked, at x -?0.00, scale 1.30$", scene.show ());
		// the strip centres on the shop camera, wherever the camera stands
		start ();
		scene.gameManager.guiManager.shopGUI.shopCamera.transform.position = new Vector3 (4, 0, -10);
		scene.click ("shop");
		scene.wait (1);
		Assert.EndsWith ("selected skin2, price 5, locked, at x 4.00, scale 1.30", scene.show ());
	}

	[Fact]
	public void progressSurvivesARestart () {
		start ("specialPoints=5");
		buyThirdSkin ();
		scene.click ("play");
		swipeTo (1);
		// A new Scene on the same prefs file stands for a restart; the 5 diamonds were spent on
		// the skin, hence 0.
		scene = new Scene ();
		scene.wait (1 / 60f);
		Assert.Matches ("^Menu: Diamonds: 0 \\| Games played: 0 \\| Best: 1\n.*\n.*skin skin2$", scene.show ());
		scene.click ("shop");
		Assert.True (scene.gameManager.guiManager.shopGUI.ItemList [2].unlocked);
	}
}
