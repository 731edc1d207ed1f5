using System;
using UnityEngine;

/// <summary>
/// Needs a GameManager on the same GameObject, read in Awake so it is set before Start loads the
/// skins.
/// </summary>
public class ShopHandler : MonoBehaviour
{
    private GameManager gameManager;
    public Texture[] shopTextures;
    public int[] texturePrices;
    public int[] unlockedTextures;

    private void Awake()
    {
        gameManager = GetComponent<GameManager>();
    }

    // Use this for initialization
    void Start()
    {
        // get bought textures
        getUnlockedTextures();

        // set current bought texture
        setCurrentBoughtTexture();
    }

    // Update is called once per frame
    void Update()
    {

    }

    // gets list of items bought
    private void getUnlockedTextures()
    {
        // split string of texture list into string array
        string[] tempTextures = gameManager.prefsManager.getBoughtItems().Split(',');

        // enlarge array
        unlockedTextures = new int[tempTextures.Length - 1];

        // convert strings in array into ints
        for (int i = 0; i < tempTextures.Length - 1; i++)
        {
            // The saved list is expected to end with a comma, so the last split piece is skipped;
            // int.Parse throws on any other non-numeric entry.
            unlockedTextures[i] = int.Parse(tempTextures[i]);
        }
    }

    // sets current texture from the ones bought
    private void setCurrentBoughtTexture()
    {
        // The saved index must lie within shopTextures, or indexing throws.
        gameManager.player.setPlayerTexture(shopTextures[gameManager.prefsManager.getCurrentItemTexture()]);
    }
}
