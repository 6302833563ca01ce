/*
 * Checks the menu-side scenes: the timed intro, the main menu's sound, settings, link, quit and
 * play buttons, the progressive level loader, the gun showroom with its gold and cash purchases,
 * and the character selection carousel and its following camera. Tests set PlayerPrefs before
 * loading a scene so its start-up reads them, then read saved choices back from PlayerPrefs and
 * outside calls such as ads, links and quitting from Engine.log. Scene changes are asserted after
 * a frame, since each load takes effect only on a following frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests {
	[Fact]
	public void IntroShowsItsPartsInTurnAndLoadsTheMenuScene () {
		Game.Open ("Main Menu");
		// The intro shows part three between 1.4 and 1.6 seconds with one and two hidden, brings
		// one and two back by 2.1, and moves to MenuScene between 5.9 and 6.1 seconds.
		var intro = Scenes.Fill (new GameObject ("Intro").AddComponent<sss> (), "one", "two", "three");
		Engine.Run (1.4f);
		Assert.False (intro.three.activeSelf);
		Engine.Run (0.2f);
		Assert.True (intro.three.activeSelf);
		Assert.False (intro.one.activeSelf || intro.two.activeSelf);
		Engine.Run (0.5f);
		Assert.True (intro.one.activeSelf && intro.two.activeSelf);
		Engine.Run (3.8f);
		Assert.Equal ("Main Menu", Application.loadedLevelName);
		Engine.Run (0.2f);
		Assert.Equal ("MenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuShowsTheBannerAndAnswersItsButtons () {
		Game.Open ("Main Menu");
		var menu = Object.FindObjectOfType<MyMainMenu> ();
		// Opening the menu shows a banner ad and sets the sleep timeout to -1, Unity's never-sleep
		// value.
		Assert.Contains ("Advertisement.Banner.Show banner", Engine.log);
		Assert.Equal (-1, Screen.sleepTimeout);
		// offdd mutes and shows the on button; onn restores full volume and shows the off button.
		menu.offdd ();
		Assert.Equal (0, AudioListener.volume);
		Assert.True (menu.on.activeSelf && !menu.off.activeSelf);
		menu.onn ();
		Assert.Equal (1, AudioListener.volume);
		Assert.True (!menu.on.activeSelf && menu.off.activeSelf);
		menu.settings ();
		Assert.True (menu.panelsetings.activeSelf);
		menu.settingsoff ();
		Assert.False (menu.panelsetings.activeSelf);
		// More and RateUs each open a store link, and quit and Exit each quit, so both counts are
		// two.
		menu.More ();
		menu.RateUs ();
		Assert.Equal (2, Engine.log.Count (l => l.StartsWith ("Application.OpenURL https://play.google.com/store/apps/")));
		menu.quit ();
		menu.Exit ();
		Assert.Equal (2, Engine.log.Count (l => l == "Application.Quit"));
		menu.Play ();
		Engine.Frame ();
		Assert.Equal ("LevelsSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LoadTheLevelFillsTheBarAndReachesItsBuildIndexButAnUnknownNameLoadsNothing () {
		Game.Open ("Main Menu");
		var menu = Object.FindObjectOfType<MyMainMenu> ();
		menu.fillImage.fillAmount = 0;
		// The loading screen shows at once but one frame later the old scene is still active;
		// within 0.1 seconds build index 4 is active and the bar is full.
		menu.LoadTheLevel (4);
		Assert.True (menu.loadingScreenBG.activeSelf && menu.fillImage.gameObject.activeSelf);
		Engine.Frame ();
		Assert.Equal ("Main Menu", Application.loadedLevelName);
		Engine.Run (0.1f);
		Assert.Equal (4, SceneManager.GetActiveScene ().buildIndex);
		Assert.Equal (1, menu.fillImage.fillAmount);

		Application.LoadLevel ("LevelsSelection");
		Engine.Frame ();
		Engine.Frame ();
		var shop = Object.FindObjectOfType<GunSelection> ();
		shop.fillImage.fillAmount = 0;
		// The showroom's loader takes the level number, so 2 arrives at Level02.
		shop.LoadTheLevel (2);
		Engine.Run (0.1f);
		Assert.Equal ("Level02", Application.loadedLevelName);
		Assert.Equal (1, shop.fillImage.fillAmount);

		// An unknown scene name logs an error and keeps Level02.
		Application.LoadLevel ("Nowhere");
		Engine.Frame ();
		Assert.Equal ("Level02", Application.loadedLevelName);
		Assert.Contains (Engine.log, l => l.StartsWith ("Error: Scene 'Nowhere'"));
	}
}

public class ShowroomTests {
	/// <summary>
	/// Writes LockLevels, Gold and Cash before Play so the showroom reads them when it starts two
	/// frames later.
	/// </summary>
	static GunSelection Open (int gold, int cash) {
		Game.Open ("Main Menu");
		PlayerPrefs.SetInt ("LockLevels", 3);
		PlayerPrefs.SetInt ("Gold", gold);
		PlayerPrefs.SetInt ("Cash", cash);
		Object.FindObjectOfType<MyMainMenu> ().Play ();
		Engine.Frame ();
		Engine.Frame ();
		return Object.FindObjectOfType<GunSelection> ();
	}

	[Fact]
	public void ShowroomShowsTheGunsAndSavesTheChosenOne () {
		// With LockLevels 3 the showroom opens on gun 0, shows level bar 0.4 and Lvl 4, and prints
		// the stored gold and cash.
		var shop = Open (70, 20);
		Assert.Equal (0, shop.i);
		Assert.True (shop.guns [0].gameObject.activeSelf && shop.zero.activeSelf && shop.equip1.activeSelf);
		Assert.False (shop.guns [1].gameObject.activeSelf);
		Assert.Equal (0.4f, shop.lvlImage.fillAmount, 5);
		Assert.Equal ("Lvl 4", shop.playerLvl.text);
		Assert.False (shop.cashDialog.activeSelf || shop.storeDialog.activeSelf || shop.noAdsDia.activeSelf || shop.yesAdsDia.activeSelf);
		Assert.Equal ("70", shop.gold.text);
		Assert.Equal ("20", shop.cash.text);
		shop.ActiveCras (2);
		Assert.True (shop.guns [2].gameObject.activeSelf && shop.gunsSpecs [2].activeSelf && shop.gunlight [2].activeSelf);
		Assert.True (shop.two.activeSelf && shop.buy2.activeSelf && shop.lockBtn.activeSelf);
		Assert.False (shop.guns [0].gameObject.activeSelf || shop.gunsSpecs [0].activeSelf || shop.zero.activeSelf);
		shop.ShowStore ();
		Assert.True (shop.storeDialog.activeSelf);
		Assert.False (shop.guns [2].gameObject.activeSelf);
		// The store dialog hides the current gun, and Ok restores it.
		shop.Ok ();
		Assert.False (shop.storeDialog.activeSelf);
		Assert.True (shop.guns [2].gameObject.activeSelf);
		Engine.Frame ();
		Assert.False (shop.selectbtn.activeSelf);
		// The select button follows Unlocked2 from frame to frame, appearing once it holds 2.
		PlayerPrefs.SetInt ("Unlocked2", 2);
		Engine.Frame ();
		Assert.True (shop.selectbtn.activeSelf);
		shop.Select ();
		Engine.Frame ();
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectedCar"));
		Assert.Equal ("CharacterSelection", Application.loadedLevelName);
	}

	[Fact]
	public void UnlockAndBuyingSpendOnlyWhatThePlayerHas () {
		// With 100 gold the gun 1 unlock only opens the store; with 400 cash BuyGun2 only opens
		// the cash dialog; BuyGun1 spends 300, leaving 100, and equips the gun.
		var shop = Open (100, 400);
		shop.ActiveCras (1);
		Engine.Frame ();
		shop.Unlock ();
		Assert.True (shop.storeDialog.activeSelf);
		Assert.Equal (100, PlayerPrefs.GetInt ("Gold"));
		shop.BuyGun2 ();
		Assert.True (shop.cashDialog.activeSelf);
		Assert.False (shop.storeDialog.activeSelf);
		Assert.Equal (400, PlayerPrefs.GetInt ("Cash"));
		shop.Ok ();
		shop.BuyGun1 ();
		Assert.Equal (100, PlayerPrefs.GetInt ("Cash"));
		Assert.True (shop.equip1.activeSelf);
		Assert.False (shop.buy1.activeSelf || shop.lockBtn.activeSelf);
		shop.ActiveCras (3);
		Engine.Frame ();
		// Exactly 700 gold unlocks gun 3, leaving 0 and storing Unlocked3 as 3.
		PlayerPrefs.SetInt ("Gold", 700);
		shop.Unlock ();
		Assert.Equal (0, PlayerPrefs.GetInt ("Gold"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Unlocked3"));
		Application.LoadLevel ("LevelsSelection");
		Engine.Frame ();
		Engine.Frame ();
		// Reloading the showroom shows both purchases persisted through PlayerPrefs.
		shop = Object.FindObjectOfType<GunSelection> ();
		Assert.True (shop.isGun1 && shop.isGun3);
		shop.ActiveCras (1);
		Assert.False (shop.buy1.activeSelf || shop.lockBtn.activeSelf);
	}

	[Fact]
	public void PriceShowsForALockedGunAndNotOnceItIsUnlocked () {
		var shop = Open (0, 0);
		shop.ActiveCras (3);
		// Two frames let the price texts of the locked gun 3 fill in: 700 Cash and Unlock At.
		Engine.Frame ();
		Engine.Frame ();
		Assert.Equal ("700 Cash", shop.price.text);
		Assert.Equal ("Unlock At", shop.price2.text);
		// Setting Unlocked3 replaces the price with a single space and swaps the lock button for
		// select.
		PlayerPrefs.SetInt ("Unlocked3", 3);
		Engine.Frame ();
		Assert.Equal (" ", shop.price.text);
		Assert.True (shop.selectbtn.activeSelf);
		Assert.False (shop.lockBtn.activeSelf);
		shop.PreviousLevel ();
		Engine.Frame ();
		Assert.Equal ("Main Menu", Application.loadedLevelName);
	}
}

public class SelectionTests {
	[Fact]
	public void ArrowsWalkTheElevenEntriesBothWaysAndPlaySavesTheChoice () {
		// Comes from a level so the check that time scale is back to 1 means the selection scene
		// resets it.
		Game.Open ("Level01");
		PlayerPrefs.SetInt ("opll", 3);
		PlayerPrefs.SetInt ("cashall", 600);
		Application.LoadLevel ("CharacterSelection");
		Engine.Frame ();
		Engine.Frame ();
		var cam = Object.FindObjectOfType<SmoothCam> ();
		Assert.Equal (1, Time.timeScale);
		Assert.True (cam.start3.activeSelf);
		Assert.False (cam.start4.activeSelf);
		Assert.Equal (600, cam.cash);
		// unlock2 spends 400 of the 600.
		cam.unlock2 ();
		Engine.Frame ();
		Assert.Equal (200, cam.cash);
		// From entry 0 the left arrow wraps to entry 10, the last of eleven, and saves it as
		// PlayerInfo.
		cam.LeftArrow ();
		Engine.Frame ();
		Assert.Equal (10, cam.count);
		Assert.True (cam.selectAnimal [10].activeSelf && cam.sp11.activeSelf);
		Assert.False (cam.selectAnimal [0].activeSelf || cam.sp1.activeSelf);
		Assert.Equal (10, PlayerPrefs.GetInt ("PlayerInfo"));
		// Two right presses wrap 10 to 0 to 1; the camera targets entry 1 and SelectedAnimal
		// becomes 1.
		cam.RightArrow ();
		cam.RightArrow ();
		Engine.Frame ();
		Assert.Equal (1, cam.count);
		Assert.Same (cam.selectAnimal [1].transform, cam.target);
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedAnimal"));
		cam.LeftArrow ();
		Engine.Frame ();
		Assert.Equal (0, cam.count);
		Assert.True (cam.dragon1.activeSelf && cam.sp1.activeSelf);
		// With entry 0 chosen, play2 saves PlayerInfo as 1 and loads Level Selection.
		cam.play2 ();
		Engine.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("PlayerInfo"));
		Assert.Equal ("Level Selection", Application.loadedLevelName);
	}

	[Fact]
	public void CameraStepsTowardBehindAndAboveTheTargetAndStopsWithoutOne () {
		Game.Open ("CharacterSelection");
		var cam = Object.FindObjectOfType<SmoothCam> ();
		var target = cam.selectAnimal [0].transform;
		target.position = new Vector3 (10, 0, 0);
		// With the target at (10, 0, 0), the wanted spot is 1 above and 3 behind it along z.
		var wanted = new Vector3 (10, 1, -3);
		var before = cam.transform.position;
		float turn = Quaternion.Angle (cam.transform.rotation, Quaternion.LookRotation (target.position - before, Vector3.up));
		Engine.Frame ();
		var after = cam.transform.position;
		// One frame moves the camera exactly 6 × 0.02 = 0.12 units straight toward that spot, as
		// the distance to it shrinks by the same 0.12, and turns it closer to facing the target.
		Assert.Equal (6 * 0.02f, Vector3.Distance (before, after), 4);
		Assert.Equal (Vector3.Distance (before, wanted) - 6 * 0.02f, Vector3.Distance (after, wanted), 4);
		Assert.True (Quaternion.Angle (cam.transform.rotation, Quaternion.LookRotation (target.position - after, Vector3.up)) < turn);

		// A camera without a target logs an error naming its object and disables itself.
		var lone = new GameObject ("Lone camera").AddComponent<SmoothCam> ();
		Engine.Frame ();
		Assert.Contains ("Error: No target is set in the SmoothFollow Script attached to Lone camera", Engine.log);
		Assert.False (lone.enabled);
	}
}
