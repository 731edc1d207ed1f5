using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	StringWriter output = new StringWriter ();

	// a fresh scene on its own prefs file, with the random seed set, after its first frame
	Scene start (string prefs = "") {
		PlayerPrefs.path = Path.GetTempFileName ();
		File.WriteAllText (PlayerPrefs.path, prefs);
		UnityEngine.Random.InitState (1);
		Console.SetOut (output);
		Scene scene = new Scene ();
		scene.wait (1 / 60f);
		return scene;
	}

	[Fact]
	public void startShowsSavedProgressAndSkin () {
		Scene scene = start ("highscore=7\nspecialPoints=4\nboughtObjects=0,2,\ncurrentObject=2");
		Assert.StartsWith ("Menu: Diamonds: 4 | Games played: 0 | Best: 7\n", scene.show ());
		Assert.Equal ("skin2", scene.player.playerRenderer.material.mainTexture.name);
	}
}
