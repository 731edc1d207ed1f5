using UnityEngine;

/// <summary>
/// Shows one screen at a time.
/// </summary>
public class GUIManager : MonoBehaviour {

	public MainMenuGUI mainMenuGUI;
	public InGameGUI inGameGUI;
	public GameOverGUI gameOverGUI;
	public ShopGUI shopGUI;

	public void activateMainMenuGUI(){
		activate (mainMenuGUI);
	}

	public void activateInGameGUI(){
		activate (inGameGUI);
	}

	public void activateGameOverGUI(){
		activate (gameOverGUI);
	}

	public void activateShopGUI(){
		activate (shopGUI);
	}

	// hides the shop and shows the menu
	public void deactivateShopGUI(){
		activate (mainMenuGUI);
	}

	private void activate(MonoBehaviour gui){
		foreach (MonoBehaviour screen in new MonoBehaviour[] {mainMenuGUI, inGameGUI, gameOverGUI, shopGUI}) {
			screen.gameObject.SetActive (screen == gui);
		}
	}
}
