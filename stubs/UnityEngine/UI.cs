// Stand-in for Unity's UI components, not the engine itself: only what the game's scripts call.
namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Image {
		public Sprite sprite;
	}

	// onClick is the click list that the scene gives the button.
	public class Button : Component {
		public Image image = new Image ();
		public System.Action onClick;
	}
}
