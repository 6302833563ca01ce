/*
 * Shows the splash for three seconds, then loads the main menu.
 */
using UnityEngine;

public class Splash1 : MonoBehaviour {

	public float time;
	
	void Start () {
        Time.timeScale = 1f;
        Invoke("Method",3);
		
	}
	void Method () {
		Application.LoadLevel("Main Menu");
	}
	
}
