/*
 * Builds the game's world in code: one manager object holding the game's scripts, the ball, prefab
 * templates for path blocks, diamonds and shop items, and four screens with labels and buttons
 * bound to handlers. Scene keeps its screens, buttons and labels in lists so click and show can
 * find the active ones. wait, click and drag move the game forward only by calling Engine.frame
 * and setting Input between frames, so all game logic runs inside those frames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what Unity would load from the scene file: objects, components, inspector values
/// and references, button click lists and prefab templates. Then it runs frames and feeds input as
/// the host does.
/// </summary>
public class Scene {

	public GameManager gameManager;
	public Player player;
	public List<GameObject> screens = new List<GameObject> ();
	public List<Button> buttons = new List<Button> ();
	public List<Text> labels = new List<Text> ();

	public Scene () {
		// Engine.load empties the object list, so it must come before the first make, or objects
		// from an earlier scene would keep receiving frames.
		Engine.load ();
		Application.identifier = "com.example.zigzag";

		// All these scripts share one object because they find each other with GetComponent, as
		// AudioManager does with AudioSource and GamePlayHandler.
		GameObject managers = make ("GameManager");
		gameManager = managers.AddComponent<GameManager> ();
		TerrainGenerator terrain = managers.AddComponent<TerrainGenerator> ();
		managers.AddComponent<SwipeHandler> ();
		managers.AddComponent<GamePlayHandler> ();
		managers.AddComponent<ScoreHandler> ();
		ShopHandler shop = managers.AddComponent<ShopHandler> ();
		GUIManager gui = managers.AddComponent<GUIManager> ();
		managers.AddComponent<PrefsManager> ();
		AudioManager audio = managers.AddComponent<AudioManager> ();
		managers.AddComponent<AudioSource> ();
		managers.AddComponent<ShareManager> ();
		managers.AddComponent<Leaderboard> ();
		managers.AddComponent<IAP> ();
		SocialMedia social = managers.AddComponent<SocialMedia> ();
		// blank placeholder skins, the first one free
		shop.shopTextures = Enumerable.Range (0, 5).Select (i => new Texture { name = "skin" + i }).ToArray ();
		shop.texturePrices = new[] {0, 2, 5, 10, 20};
		audio.buttonClickSound = new AudioClip { name = "click" };
		audio.correctSwipeSound = new AudioClip { name = "correct" };
		audio.wrongSwipeSound = new AudioClip { name = "wrong" };

		// With unit scale, the ball's collider box spans y 0.5 to 1.5. Its bottom face meets the
		// top of the path blocks (y 0, top 0.5), and overlaps counts faces that meet as contact.
		GameObject ball = make ("Ball", null, 0, 1, 0);
		player = ball.AddComponent<Player> ();
		ball.AddComponent<DeathHandler> ().gameManager = gameManager;
		player.playerCollider = ball.AddComponent<Collider> ();
		player.playerRenderer = ball.AddComponent<MeshRenderer> ();
		player.playerParticle = make ("Particles", ball);
		// show reads this child's x rotation as the ball's spin.
		make ("Spin", ball).AddComponent<RotatingBallEffect> ().gameManager = gameManager;
		gameManager.player = player;

		// path prefabs: a unit block with its top centre, and a diamond
		GameObject block = make ("Block");
		// A prefab is never live, so the template gets no messages or contacts. Instantiate builds
		// new GameObjects whose prefab flag is false, so its copies take part in frames.
		block.prefab = true;
		// Top sits on the block's top face. Instantiate redirects this field to the copy's own Top
		// child.
		block.AddComponent<TerrainBlock> ().pointToReachChild = make ("Top", block, 0, 0.5f, 0);
		// TerrainBlock.Awake reads this white as the path colour that swipe blocks fade back to.
		// Each copy gets its own material, so recolouring one block leaves the others white.
		block.AddComponent<MeshRenderer> ().material.color = new Color (1, 1, 1);
		block.AddComponent<Collider> ();
		terrain.blockPrefab = block;
		terrain.swipeBlockColor = new Color (1, 0.4f, 0.2f);
		terrain.diamondPrefab = make ("Diamond");
		terrain.diamondPrefab.prefab = true;
		terrain.diamondPrefab.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		// A trigger, so the ball's contact with a diamond arrives as OnTriggerEnter. Its 0.5 scale
		// gives a box of plus or minus 0.25.
		terrain.diamondPrefab.AddComponent<Collider> ().isTrigger = true;

		GameObject menu = screen ("Menu");
		MainMenuGUI mainMenu = menu.AddComponent<MainMenuGUI> ();
		mainMenu.gameManager = gameManager;
		mainMenu.diamondText = label (menu, "Diamonds: ");
		mainMenu.numberOfGamesText = label (menu, "Games played: ");
		mainMenu.bestScoreText = label (menu, "Best: ");
		button (menu, "play", mainMenu.onTapToStart);
		button (menu, "shop", mainMenu.onShopClick);
		// Both handlers are combined into one delegate and run in order: the menu's handler first,
		// then RateUs.
		button (menu, "rate", mainMenu.onRateClikc, social.RateUs);
		button (menu, "leaderboard", mainMenu.onLeaderboardClick);
		button (menu, "noads", mainMenu.onNoAdsClick);
		mainMenu.soundButton = button (menu, "sound", mainMenu.onMuteSoundClick);
		mainMenu.soundEnabledButtonTexture = new Sprite { name = "sound on" };
		mainMenu.soundDisabledButtonTexture = new Sprite { name = "sound off" };
		// show prints this sprite name after the button's name.
		mainMenu.soundButton.image.sprite = mainMenu.soundEnabledButtonTexture;

		GameObject run = screen ("Run");
		InGameGUI inGame = run.AddComponent<InGameGUI> ();
		inGame.gameManager = gameManager;
		inGame.scoreText = label (run, "");

		GameObject over = screen ("Game over");
		GameOverGUI gameOver = over.AddComponent<GameOverGUI> ();
		gameOver.gameManager = gameManager;
		gameOver.scoreText = label (over, "Score: ");
		gameOver.bestScoreText = label (over, "Best: ");
		gameOver.diamondText = label (over, "Diamonds: ");
		button (over, "share", gameOver.onShareClick);
		button (over, "retry", gameOver.onRetryButtonClick);
		// gameManager takes the button's GameObject rather than the Button itself.
		gameManager.continueButton = button (over, "continue", gameOver.onWatchAdAndContinueButtonClick).gameObject;

		GameObject shopScreen = screen ("Shop");
		ShopGUI shopGUI = shopScreen.AddComponent<ShopGUI> ();
		shopGUI.gameManager = gameManager;
		shopGUI.shopHandler = shop;
		shopGUI.scrollHandler = shopScreen.AddComponent<ScrollHandler> ();
		shopGUI.shopCamera = make ("Shop camera", shopScreen, 0, 0, -10).AddComponent<Camera> ();
		shopGUI.ItemsContainer = make ("Strip", shopScreen);
		shopGUI.ItemModel = make ("Item");
		shopGUI.ItemModel.prefab = true;
		shopGUI.ItemModel.AddComponent<ShopItem> ();
		make ("Model", shopGUI.ItemModel).AddComponent<MeshRenderer> ();
		shopGUI.specialPointsText = label (shopScreen, "");
		shopGUI.lockerButton = button (shopScreen, "locker", shopGUI.onLockerClick);
		// The price label is a child of the locker button, so it is listed only while that button
		// is active in the hierarchy.
		shopGUI.ItemPriceText = label (shopGUI.lockerButton.gameObject, "");
		shopGUI.playButton = button (shopScreen, "play", shopGUI.onPlayClick);
		button (shopScreen, "back", shopGUI.onBackButton);

		gui.mainMenuGUI = mainMenu;
		gui.inGameGUI = inGame;
		gui.gameOverGUI = gameOver;
		gui.shopGUI = shopGUI;
		// Every screen starts hidden, so the menu is the only one shown.
		menu.SetActive (true);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent. For
	/// example, Top at (0, 0.5, 0) under a block at the origin ends up at world y 0.5.
	/// </summary>
	static GameObject make (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject made = new GameObject (name);
		made.transform.parent = parent?.transform;
		made.transform.localPosition = new Vector3 (x, y, z);
		return made;
	}

	/// <summary>
	/// Screens are recorded in the order Menu, Run, Game over, Shop; show picks the first whose
	/// activeSelf is true.
	/// </summary>
	GameObject screen (string name) {
		GameObject made = make (name);
		made.SetActive (false);
		screens.Add (made);
		return made;
	}

	Text label (GameObject parent, string text) {
		Text made = make ("label", parent).AddComponent<Text> ();
		made.text = text;
		labels.Add (made);
		return made;
	}

	/// <summary>
	/// Delegate.Combine merges the handlers into one Action; with a single handler the result is
	/// that handler.
	/// </summary>
	Button button (GameObject parent, string name, params Action[] onClick) {
		Button made = make (name, parent).AddComponent<Button> ();
		made.onClick = (Action) Delegate.Combine (onClick);
		buttons.Add (made);
		return made;
	}

	public void wait (float seconds) {
		// The frame count is seconds times 60, rounded. For example, 0.5 gives 30 frames and 0.005
		// gives none.
		for (int i = 0; i < Mathf.RoundToInt (seconds * 60); i++) {
			Engine.frame ();
		}
	}

	// Clicks the shown button of that name, then runs a frame.
	public bool click (string name) {
		// Names repeat across screens ("play" is on both the menu and the shop), so only a button
		// active in the hierarchy matches.
		Button shown = buttons.FirstOrDefault (b => b.gameObject.name == name && b.gameObject.activeInHierarchy);
		shown?.onClick ();
		// A frame runs even when no button matched.
		Engine.frame ();
		return shown != null;
	}

	// press, move by pixels over eight frames, release
	public void drag (float pixels) {
		Input.mousePosition = new Vector3 (Screen.width / 2, Screen.height / 2, 0);
		Input.mouseButton = true;
		// This first frame holds the button down without moving. Engine.frame copies mouseButton
		// into lastMouseButton at its end, so the later frames see the button held.
		Engine.frame ();
		for (int i = 0; i < 8; i++) {
			// Dragging 200 pixels moves 25 per frame: SwipeHandler's 100-pixel distance is reached
			// on the fourth step, and ScrollHandler sees 25 each frame.
			Input.mousePosition.x += pixels / 8;
			Engine.frame ();
		}
		Input.mouseButton = false;
		// The release frame clears isSwiping and lets scrollPower start easing toward 0.
		Engine.frame ();
	}

	// what the screen shows
	public string show () {
		GameObject shown = screens.First (s => s.activeSelf);
		IEnumerable<string> names = buttons.Where (b => b.gameObject.activeInHierarchy)
			.Select (b => b.gameObject.name + (b.image.sprite == null ? "" : " (" + b.image.sprite.name + ")"));
		string text = shown.name + ": " + string.Join (" | ", labels.Where (t => t.gameObject.activeInHierarchy).Select (t => t.text)) + "\n  buttons: " + string.Join (", ", names)
			+ "\n  ball " + player.transform.position + ", spin " + (int) player.GetComponentInChildren<RotatingBallEffect> ().transform.rotation.eulerAngles.x % 360
			+ ", skin " + player.playerRenderer.material.mainTexture.name;
		TerrainGenerator terrain = gameManager.terrainGenerator;
		// Outside the menu, TerrainGenerator.Update has queued turning points and at least one
		// swipe block, so index 0 exists.
		if (gameManager.gameState != GameManager.GameState.menu) {
			text += "\n  next turning point " + terrain.turningPoints [0].transform.position + ", swipe block "
				+ terrain.swipeBlocks [0].transform.position + " slot " + terrain.swipeBlocks [0].correctPosition;
		}
		if (shown == gameManager.guiManager.shopGUI.gameObject) {
			ShopItem item = gameManager.guiManager.shopGUI.getNearestItem ();
			// The invariant culture prints decimals with a dot, to two places.
			text += "\n  selected skin" + item.textureID + ", price " + item.price + (item.unlocked ? ", unlocked" : ", locked")
				+ FormattableString.Invariant ($", at x {item.transform.position.x:0.00}, scale {item.transform.localScale.x:0.00}");
		}
		return text;
	}
}
