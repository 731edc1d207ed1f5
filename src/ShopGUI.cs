using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Horizontal item strip. While the screen is held, the strip follows the drag. On release it
/// coasts by scrollPower. Once scrollPower is 0, the item nearest the centre is selected, eased to
/// the centre and enlarged.
/// </summary>
public class ShopGUI : MonoBehaviour {

	public GameManager gameManager;
	// camera that shows shop GUI camera
	public Camera shopCamera;
	// Scroll controlling
	private Vector3 centerScreen;
	public ScrollHandler scrollHandler;

	// shop handler
	public ShopHandler shopHandler;
	public List<ShopItem> ItemList;
	// items to be instantiated
	public GameObject ItemsContainer;
	public GameObject ItemModel;
	public GameObject lastRenderedItem;

	// selected item
	private ShopItem selectedItem;

	// GUI elements
	public Text specialPointsText;

	public Button playButton;
	public Button lockerButton;
	public Text ItemPriceText;
	// setting the distance between shop items
	public float distanceBetweenItems = 2f;

	void Start () {
		// Only one touch is tracked, so a second finger does not disturb the single-pointer scroll
		// input.
		Input.multiTouchEnabled = false;
		centerScreen = shopCamera.ScreenToWorldPoint (new Vector3 (Screen.width / 2, Screen.height / 2, shopCamera.nearClipPlane));

		ItemList = new List<ShopItem> ();
		populate ();
	}
	
	// Update is called once per frame
	void Update () {
		// scroll control
		if (Input.GetMouseButtonDown (0)) {
			// Each new press shrinks the previously enlarged item back before dragging starts.
			resizeAllItems ();
		}

		if (Input.GetMouseButton (0)) {
			Vector2 pos = ItemsContainer.transform.position;
			pos.x = pos.x + scrollHandler.positionVariation / 50f;
			ItemsContainer.transform.position = pos;
		} else {
			ShopItem nearestItem = getNearestItem ();
			// check if the nearest item is the first or the last
			if (nearestItem == ItemList [0] || nearestItem == ItemList [ItemList.Count - 1]) {
				scrollHandler.scrollPower = 0;
			}
			Vector2 pos = ItemsContainer.transform.position;
			pos.x = pos.x + scrollHandler.scrollPower/50f;
			ItemsContainer.transform.position = pos;

			// Snapping and selection happen only once coasting has fully stopped at exactly 0.
			if (scrollHandler.scrollPower == 0) {
				selectedItem = nearestItem;
				moveNearestItemToCenter ();
				enlargeSelectedItem ();
			}
		}
		updateGUIElements ();

	}

	private void populate(){
		for (int i = 0; i < shopHandler.shopTextures.Length; i++) {
			GameObject newItem = Instantiate (ItemModel);
			newItem.transform.parent = ItemsContainer.transform;
			// instantiate item and place it replace to be visible in screen

			if(lastRenderedItem == null){
				newItem.transform.localPosition = new Vector3 (0f, 0f, 0f);
			}else {
				Vector3 newPos = lastRenderedItem.transform.localPosition;
				// Items are spaced distanceBetweenItems apart along local x, starting at 0, so with
				// the default of 2 the third item sits at x = 4.
				newPos.x = newPos.x + distanceBetweenItems;
				newItem.transform.localPosition = newPos;
			}

			// get shop item component
			ShopItem newShopItem = newItem.GetComponent<ShopItem> ();
			// set Texture and assign ID for each 
			newShopItem.setTexture(shopHandler.shopTextures[i]);
			newShopItem.textureID = i;
			newShopItem.setPrice (shopHandler.texturePrices [i]);

			// check array for unlocked textures
			foreach (int textureNumber in shopHandler.unlockedTextures) {
				if (newShopItem.textureID == textureNumber) {
					newShopItem.unlocked = true;
				}
			}
		
			ItemList.Add (newShopItem);
			lastRenderedItem = newItem;

			

		}
	}

	// functions for scroll control

	// enlarge the object in the center
	private void enlargeSelectedItem(){
		// The comparison with originalScale keeps the 1.3x enlargement from compounding every
		// frame.
		if (selectedItem.transform.localScale == selectedItem.originalScale) {
			selectedItem.transform.localScale *= 1.3f;
		}
	}

	// reset the scale of all child to default
	private void resizeAllItems(){
		foreach (ShopItem item in ItemList) {
			item.transform.localScale = item.originalScale;
		}
	}

	// moves the item selected to the center of the screen
	public void moveNearestItemToCenter(){
		ShopItem nearestItem = getNearestItem ();
		float offSet = centerScreen.x - nearestItem.transform.position.x;

		foreach (ShopItem item in ItemList) {
			Vector2 vector = item.transform.position;
			vector.x = vector.x + offSet;
			// The step is proportional to the remaining offset, so items ease in. With an offset
			// of 1 at 60 fps, the first step is about 0.17. Every item shifts by the same offset,
			// so the spacing is preserved.
			item.transform.position = Vector2.MoveTowards(item.transform.position, vector, Mathf.Abs(offSet) * 10f * Time.deltaTime);
		}
	}

	// returns the item nearset to the center
	public ShopItem getNearestItem() {
		ShopItem nearest = null;
		// Acts as infinity. The result is null when the list is empty.
		float minDistance = 100000;
		foreach (ShopItem item in ItemList) {
			float currentDistance = Vector3.Distance (item.transform.position, centerScreen);
			if (currentDistance < minDistance) {
				nearest = item;
				minDistance = currentDistance;
			}
		}
		return nearest;
	}

	// GUI Elements
	private void updateGUIElements()
	{
		specialPointsText.text = gameManager.scoreHandler.specialPoints.ToString ();
		// if the object isn't bought yet
		if (!selectedItem.unlocked) {
			// Disable play button and enable locker button
			playButton.gameObject.SetActive (false);
			lockerButton.gameObject.SetActive (true);
			ItemPriceText.text = selectedItem.price.ToString ();
		} else {
			// Disable locker button and enable play button
			playButton.gameObject.SetActive (true);
			lockerButton.gameObject.SetActive (false);
		}
	}


	// shared preferences
	public string stringToSaveInPrefsManager(){
		// Produces comma-terminated IDs, for example "0,3," for items 0 and 3. This matches the
		// "0," default in PrefsManager.
		string stringToSave = string.Empty;
		foreach (ShopItem item in ItemList) {
			if (item.unlocked) {
				stringToSave = stringToSave + item.textureID + ",";
			}
		}
		return stringToSave;
	}

	// onClick
	public void onLockerClick(){
		// With too few points nothing happens. The list is saved after unlocking so that it
		// includes the new item.
		if (gameManager.scoreHandler.specialPoints >= selectedItem.price) {
			gameManager.scoreHandler.removeSpecialPoints (selectedItem.price);
			selectedItem.unlocked = true;
			gameManager.prefsManager.setBoughtItems (stringToSaveInPrefsManager());
		}
	}

	public void onPlayClick(){
		gameManager.player.setPlayerTexture (selectedItem.itemTexture);
		gameManager.prefsManager.setCurrentItemTexture (selectedItem.textureID);
		onBackButton ();
	}

	// return to main menu
	public void onBackButton(){
		gameManager.guiManager.deactivateShopGUI ();

	}
}
