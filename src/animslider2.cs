using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the "Nos" clip from the slider.
/// </summary>
public class animslider2 : MonoBehaviour {
	Animation anim;
	public Slider slider;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animation>();
		anim.Play("Nos");
		// Speed 0 freezes the clip so the slider alone sets its pose.
		anim["Nos"].speed=0;
	}
	
	// Update is called once per frame
	void Update () {
		anim["Nos"].normalizedTime=slider.value;
		
	}
}
