using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stands for the build's scene files: registers the scenes in build order, each with the code that
/// builds the objects its scripts use and wires their fields.
/// </summary>
public static class Scenes {

	public static void Register () {
		Engine.AddScene ("Splash", Splash);
		for (int i = 1; i <= 14; i++)
			Engine.AddScene ("Level" + i.ToString ("00"), Level);
		Engine.AddScene ("Main Menu", Menu);
		Engine.AddScene ("MenuScene", Menu);
		Engine.AddScene ("LevelsSelection", Showroom);
		Engine.AddScene ("CharacterSelection", Selection);
		Engine.AddScene ("Level Selection", Menu);
	}

	static void Splash () {
		new GameObject ("AdsManager").AddComponent<AdsManager> ();
		new GameObject ("Splash").AddComponent<Splash1> ();
	}

	static void Menu () {
		Fill (new GameObject ("Menu").AddComponent<MyMainMenu> (), "loadingScreenBG", "panelsetings", "on", "fillImage");
	}

	static void Showroom () {
		var shop = new GameObject ("Showroom").AddComponent<GunSelection> ();
		shop.guns = Many ("Gun", 6).Select (g => g.transform).ToArray ();
		shop.gunsSpecs = Many ("Specs", 6);
		shop.gunlight = Many ("Light", 6);
		shop.prices = new[] { 0, 300, 500, 700, 1500, 5000 };
		Fill (shop, "loadingScreenBG", "fillImage");
	}

	static void Selection () {
		var cam = new GameObject ("Camera").AddComponent<SmoothCam> ();
		cam.Reset ();
		cam.TSpeed = cam.Rspeed = 1;
		cam.transform.position = new Vector3 (0, 5, -10);
		cam.selectAnimal = Many ("Vehicle", 11);
		for (int i = 0; i < 4; i++)
			cam.selectAnimal [i].name = "Dragon" + (i + 1);
		Fill (cam, "start");
	}

	public static void Level () {
		var hud = new GameObject ("HUD");
		var ui = Fill (hud.AddComponent<UIScript> (), "dia_", "fadePanel", "HeadShotimg", "dollarImage", "loadingScreenBG", "Helicopterorg03", "DemoOn");
		ui.dollarImage.transform.position = new Vector3 (-300, 200, 0);
		new GameObject ("CashIcon").transform.parent = ui.dia_cash.transform;
		Fill (hud.AddComponent<timerscript> ()).time = 300;
		var fire = Fill (new GameObject ("Fire").AddComponent<newcollision> ());
		fire.imge.AddComponent<Image> ();
		fire.script = ui;
	}

	static GameObject[] Many (string name, int n) {
		return Enumerable.Range (0, n).Select (i => new GameObject (name + i)).ToArray ();
	}

	/// <summary>
	/// Gives each empty GameObject, Transform, Text and Image field of a script a new object named
	/// after the field; those whose names start with one of off begin hidden.
	/// </summary>
	public static T Fill<T> (T script, params string[] off) where T : Component {
		var types = new[] { typeof (GameObject), typeof (Transform), typeof (Text), typeof (Image) };
		foreach (var f in typeof (T).GetFields ().Where (f => types.Contains (f.FieldType) && f.GetValue (script) == null)) {
			var go = new GameObject (f.Name);
			go.SetActive (!off.Any (f.Name.StartsWith));
			f.SetValue (script, f.FieldType == typeof (GameObject) ? go : f.FieldType == typeof (Transform) ? go.transform
				: f.FieldType == typeof (Text) ? go.AddComponent<Text> () : (object)go.AddComponent<Image> ());
		}
		return script;
	}
}
