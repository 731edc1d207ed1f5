/*
 * One shop entry with its texture, ID, price and unlock flag. Awake stores the starting scale,
 * which the shop uses to reset items and to avoid enlarging one twice.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour {

	private Renderer itemRenderer;
	public Texture itemTexture;
	public int textureID;
	public int price;
	public bool unlocked;

	public Vector3 originalScale;

	void Awake () {
		itemRenderer = GetComponentInChildren<MeshRenderer> ();
		originalScale = transform.localScale;
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void setTexture(Texture texture){
		itemTexture = texture;
		// Paints the child mesh renderer found in Awake.
		itemRenderer.material.mainTexture = texture;
	}

	public void setPrice(int value){
		price = value;
	}
}
