using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens the example's scenes on a clean engine.</summary>
public static class Game {

	/// <summary>Boots through the splash, as the game does, then opens scene and runs its Start.</summary>
	public static void Open (string scene) {
		Engine.Reset ();
		Scenes.Register ();
		Application.LoadLevel ("Splash");
		Engine.Frame ();
		Application.LoadLevel (scene);
		Engine.Frame ();
		Engine.Frame ();
	}

	public static float LevelTime (UIScript ui) => (float)Field (ui).GetValue (ui);
	public static void LevelTime (UIScript ui, float value) => Field (ui).SetValue (ui, value);
	static FieldInfo Field (UIScript ui) => typeof (UIScript).GetField ("levelTime", BindingFlags.Instance | BindingFlags.NonPublic);
}

public class SplashTest {
	[Fact]
	public void MainMenuLoadsAfterThreeSecondsEvenFromAFrozenTimeScale () {
		Engine.Reset ();
		Scenes.Register ();
		Time.timeScale = 0;
		Application.LoadLevel ("Splash");
		Engine.Frame ();
		Engine.Run (2.9f);
		Assert.Equal ("Splash", Application.loadedLevelName);
		Engine.Run (0.2f);
		Assert.Equal ("Main Menu", Application.loadedLevelName);
	}
}
