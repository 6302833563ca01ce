using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scrubs the "UpDownn" clip by hand from the slider.
/// </summary>
public class animslider : MonoBehaviour {
	Animation anim;
	public Slider slider;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animation>();
		                anim.Play("UpDownn");
		// Speed 0 stops playback, so only normalizedTime moves it.
		anim["UpDownn"].speed=0;
	}
	
	// Update is called once per frame
	void Update () {
	// Slider 0..1 maps to the start..end of the clip.
	anim["UpDownn"].normalizedTime=slider.value;

	}
}
