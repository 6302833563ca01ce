using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the ads. Made in the first scene and kept across scene loads, so the menus and levels
/// reach it through instance.
/// </summary>
public class AdsManager : MonoBehaviour {

	public static AdsManager instance;

	void Awake () {
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void ShowBanner () {
		Advertisement.Banner.Show ("banner");
	}

	public void ShowAd () {
		Advertisement.Show ("video");
	}
}
