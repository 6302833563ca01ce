/*
 * Drives the level scenes through their UIScript, timer, fire and truck triggers and enemy
 * spawner, checking progress and cash in PlayerPrefs, the level time read through Game's
 * reflection helpers, and which panels are active. Every test or helper starts from Game.Open, so
 * PlayerPrefs values written after it are the ones a level's Start reads. Time moves only through
 * Engine.Frame and Engine.Run, which lets tests pin waits such as the two seconds before success
 * or the frames between spawns.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests {
	/// <summary>
	/// Writes opll after the menu boots but before the level loads, so the level starts with that
	/// progress; as in Game.Open, one frame loads the scene and the next runs its Start.
	/// </summary>
	static UIScript Open (string level, int opll) {
		Game.Open ("Main Menu");
		PlayerPrefs.SetInt ("opll", opll);
		Application.LoadLevel (level);
		Engine.Frame ();
		Engine.Frame ();
		return Object.FindObjectOfType<UIScript> ();
	}

	[Fact]
	public void LevelWaitsForOkThenCountsDownAndSucceeds () {
		// Level06 opened with progress 3 starts with 600 cashall, 300 seconds and time frozen at
		// scale 0 until Ok is pressed.
		var ui = Open ("Level06", 3);
		Assert.Equal (600, PlayerPrefs.GetInt ("cashall"));
		Assert.Equal (300, Game.LevelTime (ui));
		Assert.StartsWith (" Accept order and go to the location where an accident", ui.objectiveText.text);
		Assert.Equal (0, Time.timeScale);
		// A second of frozen time must leave the 300 untouched, proving the countdown waits for
		// Ok.
		Engine.Run (1);
		Assert.Equal (300, Game.LevelTime (ui));
		ui.BtnOk ();
		Assert.False (ui.objective.activeSelf || ui.CamObj.activeSelf || ui.Helicopterfake03.activeSelf);
		Assert.True (ui.DemoOn.activeSelf && ui.Helicopterorg03.activeSelf);
		Engine.Run (1);
		// After Ok, one second of play takes the clock from 300 to 299, compared to two decimals.
		Assert.Equal (299, Game.LevelTime (ui), 2);
		ui.Dia_Success ();
		// Success on Level06 raises progress from 3 to 6 and hides the pause button.
		Assert.Equal (6, PlayerPrefs.GetInt ("opll"));
		Assert.True (ui.dia_success.activeSelf);
		Assert.False (ui.btn_pause.activeSelf);
		// Running well past the old time limit shows the clock no longer fails the level once
		// success is up.
		Engine.Run (300);
		Assert.False (ui.dia_failed.activeSelf);
		ui.Btn_Next ();
		// The frame lets the requested scene load after the logged ad.
		Engine.Frame ();
		Assert.Contains ("Advertisement.Show video", Engine.log);
		Assert.Equal ("LevelsSelection", Application.loadedLevelName);
	}

	[Fact]
	public void UnlistedSceneGets520AndKeepsItsObjectiveAndUnlistedProgressGivesNoReward () {
		Game.Open ("Splash");
		PlayerPrefs.SetInt ("opll", 11);
		// Builds a level scene whose name is not among the known levels, and sets the objective
		// text before the frame that runs Start, so the checks see Start's defaults: 520 seconds,
		// the scene's own text, and no cash for progress 11.
		Scenes.Level ();
		var ui = Object.FindObjectOfType<UIScript> ();
		ui.objectiveText.text = "From the scene";
		Engine.Frame ();
		Assert.Equal (520, Game.LevelTime (ui));
		Assert.Equal ("From the scene", ui.objectiveText.text);
		Assert.Equal (0, ui.cash);
		Assert.Equal (0, PlayerPrefs.GetInt ("cashall"));
	}

	[Fact]
	public void SuccessNeverLowersProgressAndLevel12NeverRecordsIt () {
		// Progress 9 stays 9 after winning Level04, and winning Level12 from 0 leaves 0.
		Open ("Level04", 9).Dia_Success ();
		Assert.Equal (9, PlayerPrefs.GetInt ("opll"));
		Open ("Level12", 0).Dia_Success ();
		Assert.Equal (0, PlayerPrefs.GetInt ("opll"));
	}

	[Fact]
	public void PauseStopsTheClocksEscapeStartsThemAndTimeOutFails () {
		var ui = Open ("Level01", 0);
		var timer = ui.GetComponent<timerscript> ();
		// Escape alone starts time and hides the objective, like Ok.
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (ui.objective.activeSelf);
		ui.Btn_Paused ();
		Assert.True (ui.dia_pause.activeSelf);
		// Pausing must freeze both the level time and the shown timer text across two seconds.
		float left = Game.LevelTime (ui);
		string shown = timer.timetext.text;
		Engine.Run (2);
		Assert.Equal (left, Game.LevelTime (ui));
		Assert.Equal (shown, timer.timetext.text);
		ui.Btn_Resume ();
		Assert.False (ui.dia_pause.activeSelf);
		Engine.Run (2);
		Assert.Equal (left - 2, Game.LevelTime (ui), 2);
		Assert.NotEqual (shown, timer.timetext.text);
		// Sets the level time through reflection; after one more second the failure dialog is up
		// and time is frozen again.
		Game.LevelTime (ui, 1.5f);
		Engine.Run (1);
		Assert.True (ui.dia_failed.activeSelf);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void MenuRestartAndLevelsShowAnAdAndLoadTheirScenes () {
		// Each button is pressed on a freshly opened Level02; restart and levels both lead to
		// LevelsSelection, main menu to MenuScene.
		foreach (var (press, scene) in new (System.Action<UIScript>, string)[] {
			(ui => ui.Btn_MainMenu (), "MenuScene"), (ui => ui.Btn_Restart (), "LevelsSelection"), (ui => ui.BtnLevels (), "LevelsSelection") }) {
			press (Open ("Level02", 0));
			Engine.Frame ();
			Assert.Contains ("Advertisement.Show video", Engine.log);
			Assert.Equal (scene, Application.loadedLevelName);
		}
	}

	[Fact]
	public void CashFliesInAndReturnsTheIconHeadShotShowsForTwoSecondsFadeShows () {
		var ui = Open ("Level03", 0);
		ui.BtnOk ();
		var home = ui.dollarImage.transform.position;
		// After one second the dollar icon is away from its spot; by 2.1 seconds it is back and
		// hidden, HeadShot is hidden too, and 50 is stored in Cash.
		ui.GiveCash ();
		ui.HeadShot ();
		Assert.True (ui.dollarImage.activeSelf && ui.HeadShotimg.activeSelf);
		Engine.Run (1);
		Assert.NotEqual (home, ui.dollarImage.transform.position);
		Engine.Run (1.1f);
		Assert.Equal (50, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal (home, ui.dollarImage.transform.position);
		Assert.False (ui.dollarImage.activeSelf || ui.HeadShotimg.activeSelf);
		ui.ShowFadePanel ();
		Assert.True (ui.fadePanel.activeSelf);
	}

	[Fact]
	public void TimerShowsMinutesAndSecondsAndFailsTheLevelAtZero () {
		var ui = Open ("Level01", 0);
		var timer = ui.GetComponent<timerscript> ();
		ui.BtnOk ();
		// 125.7 seconds shows as 02:05: two minutes, five seconds, the fraction dropped.
		timer.time = 125.7f;
		Engine.Frame ();
		Assert.Equal ("02:05", timer.timetext.text);
		Assert.False (ui.dia_failed.activeSelf);
		timer.time = 0.01f;
		Engine.Frame ();
		Assert.True (ui.dia_failed.activeSelf);
	}

	[Fact]
	public void FireHitsDrainTheBarPutTheFireOutAndShowSuccess () {
		var ui = Open ("Level01", 0);
		ui.BtnOk ();
		var fire = Object.FindObjectOfType<newcollision> ();
		var bar = fire.imge.GetComponent<Image> ();
		// A hit from an object named smoke leaves the bar full; one from an object named fire
		// takes 0.01 off.
		fire.gameObject.SendMessage ("OnParticleCollision", new GameObject ("smoke"));
		Assert.Equal (1, bar.fillAmount);
		var spray = new GameObject ("fire");
		fire.gameObject.SendMessage ("OnParticleCollision", spray);
		Assert.Equal (0.99f, bar.fillAmount, 5);
		// Hitting until the fire object deactivates empties the bar; success follows between 1.9
		// and 2.1 seconds later and records progress 1.
		while (spray.activeSelf)
			fire.gameObject.SendMessage ("OnParticleCollision", spray);
		Assert.Equal (0, bar.fillAmount);
		Engine.Run (1.9f);
		Assert.False (ui.dia_success.activeSelf);
		Engine.Run (0.2f);
		Assert.True (ui.dia_success.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("opll"));
	}

	/// <summary>
	/// Builds a truck whose named fields Scenes.Fill sets, with an empty Image bar and a fill rate
	/// of 0.1, then runs a frame for its Start.
	/// </summary>
	static PoliceDestination1 Truck () {
		Open ("Level05", 0).BtnOk ();
		var truck = Scenes.Fill (new GameObject ("Truck").AddComponent<PoliceDestination1> (), "fireFighterch", "ChControls", "CharcterPoint", "anothernew");
		truck.sp.AddComponent<Image> ().fillAmount = 0;
		truck.ratef = 0.1f;
		Engine.Frame ();
		return truck;
	}

	/// <summary>
	/// Adds a Collider to the object and sends it as the trigger argument, as a physics contact
	/// would.
	/// </summary>
	static void Pass (PoliceDestination1 truck, string message, GameObject what) {
		truck.gameObject.SendMessage (message, what.AddComponent<Collider> ());
	}

	[Fact]
	public void FourHeldZonesFillTheBarAndSwapTheTruckForTheFirefighter () {
		var truck = Truck ();
		var bar = truck.sp.GetComponent<Image> ();
		// With three of the four tagged zones held the bar drains, 0.5 falling to about 0.4 in a
		// second; holding all four fills it by about the 0.1 rate per second instead.
		var zones = new[] { "11", "22", "33", "44" }.Select (t => new GameObject ("Zone" + t) { tag = t }).ToArray ();
		foreach (var zone in zones.Take (3))
			Pass (truck, "OnTriggerEnter", zone);
		bar.fillAmount = 0.5f;
		Engine.Run (1);
		float drained = bar.fillAmount;
		Assert.InRange (drained, 0.38f, 0.43f);
		Pass (truck, "OnTriggerEnter", zones [3]);
		Engine.Run (1);
		Assert.InRange (bar.fillAmount - drained, 0.07f, 0.11f);
		Assert.True (truck.RccCam.activeSelf && truck.PlayerBus.activeSelf && !truck.fireFighterch.activeSelf);
		// Once the bar passes full from 0.97, the truck side is switched off, the firefighter side
		// on, and the bar reset to 0.
		bar.fillAmount = 0.97f;
		Engine.Run (1);
		Assert.False (truck.RccCam.activeSelf || truck.PlayerBus.activeSelf || truck.BusControl.activeSelf || truck.Point.activeSelf);
		Assert.True (truck.ChControls.activeSelf && truck.fireFighterch.activeSelf && truck.CharcterPoint.activeSelf && truck.anothernew.activeSelf);
		Assert.Equal (0, bar.fillAmount);
	}

	[Fact]
	public void LeavingADoorDestroysItAndPassingAPopupFreezesTime () {
		var truck = Truck ();
		var door = new GameObject ("Door") { tag = "DoorOpen" };
		var popup = new GameObject ("Popup");
		// Leaving a DoorOpen-tagged object destroys its collider and keeps time running; leaving
		// an untagged one destroys it and freezes time.
		Pass (truck, "OnTriggerExit", door);
		Engine.Frame ();
		Assert.DoesNotContain (door.GetComponent<Collider> (), Object.FindObjectsOfType<Collider> ());
		Assert.Equal (1, Time.timeScale);
		Pass (truck, "OnTriggerExit", popup);
		Engine.Frame ();
		Assert.DoesNotContain (popup.GetComponent<Collider> (), Object.FindObjectsOfType<Collider> ());
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void SpawnerMakesACopyEveryTimeDelayFramesUpToTotalEnemies () {
		Game.Open ("Level07");
		var enemy = new GameObject ("Enemy");
		enemy.AddComponent<Collider> ();
		var spawner = new GameObject ("Spawner").AddComponent<ok> ();
		spawner.ins = enemy;
		spawner.TimeDelay = 3;
		spawner.totalenemies = 2;
		spawner.transform.position = new Vector3 (4, 0, 7);
		// With a three-frame delay, the first two frames spawn nothing, the third spawns one, and
		// further frames stop at the total of two, all at the spawner's position.
		Engine.Run (0.04f);
		Assert.Empty (Spawned ());
		Engine.Frame ();
		Assert.Single (Spawned ());
		Engine.Run (0.3f);
		Assert.Equal (2, Spawned ().Length);
		Assert.All (Spawned (), c => Assert.Equal (new Vector3 (4, 0, 7), c.transform.position));
	}

	/// <summary>
	/// Instantiate names copies with a (Clone) suffix, which separates spawned enemies from the
	/// template.
	/// </summary>
	static Collider[] Spawned () {
		return Object.FindObjectsOfType<Collider> ().Where (c => c.name == "Enemy(Clone)").ToArray ();
	}
}
