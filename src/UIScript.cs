/*
 * Runs one level's HUD flow. Start freezes time, sets the starting cash from saved progress, and
 * picks the countdown and objective text from the scene build index. BtnOk, reached from the OK
 * button or Escape, unfreezes time and starts the countdown; Update counts it down and opens the
 * failure dialog below one second. Dia_Success records progress in PlayerPrefs "opll", which the
 * next Start turns into cash. The other buttons pause, resume or load other scenes, and GiveCash
 * and HeadShot show short-lived reward images.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIScript : MonoBehaviour
{
		
		public int score;
		/// <summary>
		/// Seconds left; Start replaces this default in every scene, and Update fails the level
		/// once it drops below 1.
		/// </summary>
		private float levelTime = 100;
		public Text levelTimeText;
		public GameObject btn_pause;
		public GameObject objective;
		public GameObject bomb;
		public GameObject DemoOn, CamObj;
		public GameObject Helicopterfake03;
		public GameObject Helicopterorg03;

		public GameObject dia_pause, dia_success, dia_failed, dia_cash;


		public GameObject dollarImage;
		public Text cashText, objectiveText;
		public Text cashcomtxt, dieenmytxt;
		public Text cashcomtxt1,dieenmytxt1,headshottext1;
		public GameObject fadePanel;

		public GameObject HeadShotimg;
		void Start ()
		{
				Debug.Log(PlayerPrefs.GetInt ("opll"));
				// Cashfor holds the highest build index saved by Dia_Success. Values 1 to 10 give
				// 200 per step, so 4 gives 800, and the result is also stored under "cashall". Any
				// other value leaves cash and "cashall" untouched.
				Cashfor = PlayerPrefs.GetInt ("opll");
				print (Cashfor);
				if (Cashfor == 1) {
						cash = 200;
						PlayerPrefs.SetInt ("cashall", cash);
				}
				if (Cashfor == 2) {
						cash = 400;
						PlayerPrefs.SetInt ("cashall", cash);
				}
				if (Cashfor == 3) {
						cash = 600;
						PlayerPrefs.SetInt ("cashall", cash);
				}
				if (Cashfor == 4) {
						cash = 800;
						PlayerPrefs.SetInt ("cashall", cash);
				}
				if (Cashfor == 5) {
						cash = 1000;
						PlayerPrefs.SetInt ("cashall", cash);
				}
				if (Cashfor == 6) {
						cash = 1200;
						PlayerPrefs.SetInt ("cashall", cash);
				}
				if (Cashfor == 7) {
						cash = 1400;
						PlayerPrefs.SetInt ("cashall", cash);
				}
				if (Cashfor == 8) {
						cash = 1600;
						PlayerPrefs.SetInt ("cashall", cash);
				}
				if (Cashfor == 9) {
						cash = 1800;
						PlayerPrefs.SetInt ("cashall", cash);
				}
				if (Cashfor == 10) {
						cash = 2000;
						PlayerPrefs.SetInt ("cashall", cash);
				}
	
				// Time stays frozen until BtnOk sets timeScale back to 1, so the objective panel
				// can be read first; Update still runs, but scaled deltaTime is zero.
				Time.timeScale = 0;
		
				cashCounter = 0;
				howManyCash = 0;
				dollarCheck = false;
				// Saved so DollarMethod can put the flying dollar image back after each reward.
				dollarPrePos = dollarImage.transform.position;
		
			  	// Each build index from 1 to 14 sets its own time limit and objective; any other
			  	// index gets 520 seconds and keeps whatever objective text the scene already has.
			  	if (SceneManager.GetActiveScene ().buildIndex == 1) {
						
			      	objectiveText.text = "Step into your duty; enter the gates of the city where there is a huge fire. Go and put out the fire";
						levelTime = 1000;

						Debug.Log ("Level Time " + levelTime);
						
				}
				
				//================================================//
			  
				else if (SceneManager.GetActiveScene ().buildIndex == 2) {
						levelTime = 500;
				objectiveText.text = " There has been a smoke alert seen from places, far away, see if your firefighting skills are needed there";
				}
				
				//================================================//

				//================================================//

				else if (SceneManager.GetActiveScene ().buildIndex == 3) {
						levelTime = 150;
				objectiveText.text = " Accept the task, go to the location and rescue people stuck inside berrals";
						
				}
				
				//================================================//

				//================================================//

				else if (SceneManager.GetActiveScene ().buildIndex == 4) {
						levelTime = 160;
				objectiveText.text = "Accept order and go to the location where a aeroplane destroy";
				}
				
				//================================================//
				
				//================================================//

				else if (SceneManager.GetActiveScene ().buildIndex == 5) {
						levelTime = 170;
				objectiveText.text = "People are trapped on the rooftop, help them.";
				}
				
				//================================================//

				//================================================//

				else if (SceneManager.GetActiveScene ().buildIndex == 6) {
						levelTime = 300;
				objectiveText.text = " Accept order and go to the location where an accident and people stuck help them";
				}
				
				//================================================//

				//================================================//

				else if (SceneManager.GetActiveScene ().buildIndex == 7) {
						levelTime = 250;
				objectiveText.text = "Accept order and go to the where an accident and people stuck help them";
				}
				
				//================================================//

				//================================================//

				else if (SceneManager.GetActiveScene ().buildIndex == 8) {
						levelTime = 450;
				objectiveText.text = " Accept order and go to the location where a helicopter destroy";
				}
				
				//================================================//
				
				//================================================//

				else if (SceneManager.GetActiveScene ().buildIndex == 9) {
						levelTime = 400;
				objectiveText.text = "People are trapped on the rooftop, help them.";
				}
				
				//================================================//

				//================================================//

				else if (SceneManager.GetActiveScene ().buildIndex == 10) {
						levelTime = 370;
				objectiveText.text = "People are trapped on the rooftop, help them.";
				}
				
				//================================================//

				//================================================//

				else if (SceneManager.GetActiveScene ().buildIndex == 11) {
						levelTime = 420;
				objectiveText.text = "Enemy tenure the Dockyard. Find and shoot them all";
				}
				
				//================================================//

				//================================================//

				else if (SceneManager.GetActiveScene ().buildIndex == 12) {
						levelTime = 500;
						objectiveText.text="you are on the red level alert postion be carefull";
				}
				
				//================================================//

				//================================================//

				else if (SceneManager.GetActiveScene ().buildIndex == 13) {
						levelTime = 550;
				objectiveText.text ="A wave of Enemy is comming. Shoot them all.";
				}
				
				//================================================//
				
				//================================================//

				else if (SceneManager.GetActiveScene ().buildIndex == 14) {
						levelTime = 550;
				objectiveText.text ="A wave of Enemy is comming. Shoot them all.";
				}
				
				//================================================//

				else {
						levelTime = 520;
				}
		}
		//==============================================//
		//           Every frame Functioncalling
		//             Code writing below
		//==============================================//
		void Update ()
		{
				// Escape takes the same path as the OK button, unfreezing time and starting the
				// countdown.
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					BtnOk();
				}

				// The countdown only runs once BtnOk has set startTime, until Dia_Success clears it.
				// It decreases in scaled seconds.
				if (startTime) {
						levelTime -= Time.deltaTime;
				}
				// Not guarded by startTime, so Dia_Failed runs again on each frame while this
				// holds; it only sets timeScale to 0 again and keeps the dialog active.
				if (levelTime < 1) {
						
						Dia_Failed ();
				}
			
				if (dollarCheck) {

						// Moves a fixed share of the remaining gap each frame toward the cash
						// dialog's first child; at 60 fps the factor is about 0.025, so the image
						// eases in rather than moving at constant speed.
						dollarImage.transform.position = Vector3.Slerp (dollarImage.transform.position, dia_cash.transform.GetChild (0).position, Time.deltaTime * 1.5f);
				
				}
		}
		//================================================//
	
	

		public void ShowFadePanel(){
				fadePanel.SetActive(true);

		}
		//==============================================//
		//                 Success Code
		//              Code writing below
		//==============================================//
		public void Dia_Success()
		{

				// Progress only moves upward: finishing build index 4 with "opll" at 3 stores 4,
				// replaying index 2 leaves it at 4, and the scene named Level12 never updates it.
				if (Application.loadedLevelName != "Level12" && PlayerPrefs.GetInt ("opll") < Application.loadedLevel) {
					PlayerPrefs.SetInt ("opll", Application.loadedLevel);	
				}

					btn_pause.SetActive (false);
				dia_success.SetActive (true);
				// Clearing startTime stops the countdown, so levelTime stays where it was and the
				// failure check in Update cannot newly trigger.
				startTime = false;
		}

		//==============================================//


		//==============================================//
		//                 Health Decreasing
		//              Code writing below
		//==============================================//
		public void PlayerHealthDec ()
		{

		}
		//==============================================//

		//==============================================//
		//                 Failed Code
		//              Code writing below
		//==============================================//
		public void Dia_Failed ()
		{
				// Freezing time also stops levelTime, Invoke timers and the fills in other scripts
				// that run on Time.time.
				Time.timeScale = 0;


				dia_failed.SetActive (true);
		}
		//==============================================//

		//==============================================//
		//                 Pause Code
		//              Code writing below
		//==============================================//
		public void Dia_Paused ()
		{
				Time.timeScale = 0;
				dia_pause.SetActive (true);
		}
		//==============================================//
		//==============================================//
		//                 Main Menu Code
		//              Code writing below
		//==============================================//
		public void Btn_MainMenu ()
		{
	AdsManager.instance.ShowAd();

				Application.LoadLevel ("MenuScene");
		}
		//==============================================//
		//==============================================//
		//                 Pause Code
		//              Code writing below
		//==============================================//
		public void Btn_Paused ()
		{
		Dia_Paused ();
		}
		//==============================================//
		//==============================================//
		//                 Restart Code
		//              Code writing below
		//==============================================//
		public void Btn_Restart ()
		{
	// Both this and Btn_Next request LevelsSelection and show the loading background. They also
	// set timeScale back to 1, because timeScale is global and carries over across scene loads, so
	// the next scene does not start frozen.
	AdsManager.instance.ShowAd();
			Application.LoadLevel ("LevelsSelection");

				Time.timeScale = 1;
				LoadTheLevel (3);
		}
		//==============================================//
		//==============================================//
		//                 Unpause Code
		//              Code writing below
		//==============================================//
		public void Btn_Resume ()
		{
				// Undoes Dia_Paused; the countdown resumes because startTime was left set.
				Time.timeScale = 1;
				dia_pause.SetActive (false);
				
		}
		//==============================================//
		//==============================================//
		//                 Next Level Code
		//              Code writing below
		//==============================================//
		public void Btn_Next ()
		{
	AdsManager.instance.ShowAd();
				Time.timeScale = 1;
				LoadTheLevel (3);
	Application.LoadLevel ("LevelsSelection");

		}
		//==============================================//

public void BtnOk(){

				Time.timeScale = 1;

				// Lets Update begin subtracting deltaTime from levelTime; this stays false from
				// Start until now.
				startTime = true;
				objective.SetActive (false);
				DemoOn.SetActive (true);
				CamObj.SetActive (false);
		// In the scenes named Level01 and Level06, Helicopterfake03 is swapped for Helicopterorg03
		// when play starts.
		if(Application.loadedLevelName =="Level01"){
			Helicopterfake03.SetActive(false);
			Helicopterorg03.SetActive(true);
		}
		if(Application.loadedLevelName =="Level06"){
			Helicopterfake03.SetActive(false);
			Helicopterorg03.SetActive(true);
		}

		if(Application.loadedLevelName =="Level04"){

		}
		

}

		//==============================================//
		//                 Levels
		//              Code writing below
		//==============================================//

		public void BtnLevels(){
	AdsManager.instance.ShowAd();
				Application.LoadLevel("LevelsSelection");
		}
		//==============================================//
		//==============================================//
		//                 LoadTheLevel
		//              Code writing below
		//==============================================//
		public void LoadTheLevel (int a)
		{
				
				// Only shows the loading background; the scene change itself comes from the
				// Application.LoadLevel call in the button handler.
				loadingScreenBG.SetActive(true);


		}
		//==============================================//

		public void GiveCash(){
				dollarImage.SetActive(true);

				dollarCheck=true;

				// Invoke counts scaled time, so the 2 second reward delay stretches while the game
				// is paused.
				Invoke("DollarMethod",2f);
		}

		void DollarMethod(){
	
				// Each reward adds 50 to the saved "Cash" total, so three rewards raise it by 150;
				// cashCounter keeps the running total for this scene, since Start resets it.
				cashCounter+=50;
				howManyCash=50;
		
				PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")+howManyCash);

				dollarCheck=false;
				// Restoring the saved position means the next GiveCash flight starts from the same
				// spot.
				dollarImage.transform.position=dollarPrePos;

				dollarImage.SetActive(false);


		}





		public void HeadShot(){
			HeadShotimg.SetActive(true);

			// Shows the headshot image for 2 scaled seconds; repeated headshots within that window
			// each schedule their own hide call, so the earliest one hides it.
			Invoke("headshottime",2f);
		}

		void headshottime(){

		HeadShotimg.SetActive(false);

		}

		// ========================================================================================= //

		int cashCounter;
		int howManyCash;

		Vector3 dollarPrePos;
		/// <summary>
		/// True only between GiveCash and DollarMethod, while Update moves the image.
		/// </summary>
		bool dollarCheck;
		public int Cashfor;
		public int cash;

		private bool startTime;

		private AsyncOperation ao;
		public GameObject loadingScreenBG;

		public static int Counter;
}
