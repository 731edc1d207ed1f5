/*
 * RateUs opens the Google Play store page for this app's own package identifier.
 */
using UnityEngine;

public class SocialMedia : MonoBehaviour
{
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }
}
