/*
 * Drives one scripted playthrough from the splash, through the menu, showroom and character
 * selection, to a finished first level, printing each observed state after the current scene name.
 * Scene changes requested by a script or by LoadLevel happen only at the end of a frame, so each
 * step advances frames before reading the new scene's objects with FindObjectOfType.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The host's part: registers the scenes, runs frames, presses buttons and prints what the game
/// does along one path, from the splash to a finished first level.
/// </summary>
public static class Program {

	static void Say (string what) {
		// Before any scene is active the scene name is the empty string, so the prefix reads "[]".
		Console.WriteLine ("[" + Application.loadedLevelName + "] " + what);
	}

	/// <summary>
	/// Two frames are needed after a scene request: the first ends by building the new scene (Awake
	/// runs then), and the second runs its scripts' Start before their first Update.
	/// </summary>
	static void Next () {
		Engine.Frame ();
		Engine.Frame ();
	}

	public static void Main () {
		Engine.Reset ();
		Scenes.Register ();
		Application.LoadLevel ("Splash");
		Next ();
		Say ("splash shown, ads ready: " + (AdsManager.instance != null));
		// At 0.02 s a frame this runs round(3.1 / 0.02) = 155 frames, 3.1 seconds of scaled time.
		Engine.Run (3.1f);
		Say ("banner: " + Engine.log.Contains ("Advertisement.Banner.Show banner") + ", sleepTimeout " + Screen.sleepTimeout);

		Object.FindObjectOfType<MyMainMenu> ().Play ();
		Next ();
		var shop = Object.FindObjectOfType<GunSelection> ();
		Say ("showroom: gun " + shop.i + ", " + shop.playerLvl.text + ", Cash " + shop.cash.text + ", Gold " + shop.gold.text);
		shop.ActiveCras (1);
		shop.BuyGun1 ();
		Say ("BuyGun1 with too little Cash: cash dialog shown " + shop.cashDialog.activeSelf);
		shop.Ok ();
		Next ();
		Say ("OK: cash dialog shown " + shop.cashDialog.activeSelf + ", select shown " + shop.selectbtn.activeSelf);
		shop.ActiveCras (0);
		shop.Select ();
		Next ();
		Say ("SelectedCar " + PlayerPrefs.GetInt ("SelectedCar"));

		var cam = Object.FindObjectOfType<SmoothCam> ();
		cam.RightArrow ();
		Engine.Run (1);
		Say ("RightArrow: entry " + cam.count + " (" + cam.target.name + "), SelectedAnimal " + PlayerPrefs.GetInt ("SelectedAnimal") + ", camera at " + cam.transform.position);
		cam.play2 ();
		Next ();
		Say ("PlayerInfo " + PlayerPrefs.GetInt ("PlayerInfo"));

		Object.FindObjectOfType<MyMainMenu> ().LoadTheLevel (1);
		// Run(0.1f) is five frames, enough for the load to finish and the level's scripts to
		// start.
		Engine.Run (0.1f);
		var ui = Object.FindObjectOfType<UIScript> ();
		var timer = Object.FindObjectOfType<timerscript> ();
		Say ("objective: " + ui.objectiveText.text);
		Say ("reward " + ui.cash + ", time scale " + Time.timeScale + ", timer " + timer.timetext.text);
		ui.BtnOk ();
		Engine.Run (2);
		Say ("OK: timer " + timer.timetext.text);

		var fire = Object.FindObjectOfType<newcollision> ();
		// A bare object passed as the particle that hit; the loop stops as soon as it is
		// deactivated, after at most 101 messages.
		var spray = new GameObject ("fire");
		for (int i = 0; i < 101 && spray.activeSelf; i++)
			fire.gameObject.SendMessage ("OnParticleCollision", spray);
		Say ("after " + fire.a + " hits the fire bar is at " + fire.imge.GetComponent<Image> ().fillAmount + ", spray on " + spray.activeSelf);
		Engine.Run (2.1f);
		Say ("success shown " + ui.dia_success.activeSelf + ", opll " + PlayerPrefs.GetInt ("opll"));
		ui.Btn_Next ();
		Next ();
		Say ("interstitial: " + Engine.log.Contains ("Advertisement.Show video"));
	}
}
