using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the "UpAnim" clip from the slider.
/// </summary>
public class animslider1 : MonoBehaviour {
	Animation anim;
	public Slider slider;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animation>();
		anim.Play("UpAnim");
		// Speed 0 freezes the clip so the slider alone sets its pose.
		anim["UpAnim"].speed=0;
	}
	
	// Update is called once per frame
	void Update () {
		anim["UpAnim"].normalizedTime=slider.value;
		
	}
}
