/*
 * Runs the scene from standard input, one command per line: the first word chooses click, swipe,
 * drag or wait, and the second word is its argument. After each known command it prints what the
 * screen shows.
 */
using System;
using System.Globalization;

// The host's part: loads the scene, runs its first frame, then reads typed commands and runs frames.
Scene scene = new Scene ();
// One frame at 60 per second rounds to one Engine.frame, so Awake and Start run before the first
// show reads their state.
scene.wait (1 / 60f);
Console.WriteLine (scene.show ());
string line;
while ((line = Console.ReadLine ()) != null) {
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	string argument = words.Length > 1 ? words [1] : "";
	switch (words.Length > 0 ? words [0] : "") {
	case "click":
		if (!scene.click (argument)) {
			Console.WriteLine ("no button " + argument + " shown");
		}
		break;
	case "swipe":
		scene.drag (argument == "left" ? -200 : 200);
		break;
	case "drag":
		// float.Parse throws on an empty or malformed argument, which ends the loop.
		scene.drag (float.Parse (argument, CultureInfo.InvariantCulture));
		break;
	case "wait":
		scene.wait (float.Parse (argument, CultureInfo.InvariantCulture));
		break;
	default:
		Console.WriteLine ("commands: click NAME, swipe left|right, drag PIXELS, wait SECONDS");
		// An unknown command prints the help text and skips the screen print.
		continue;
	}
	Console.WriteLine (scene.show ());
}
