/*
 * Main menu buttons open level select, switch global sound, show or hide settings, open store
 * pages, quit, or load a scene by build index behind a progress bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MyMainMenu : MonoBehaviour {

    private AsyncOperation ao; 
    public GameObject loadingScreenBG;
    public GameObject panelsetings;
    public GameObject on;
    public GameObject off;
    public Image fillImage;
  
    void Start()
    {
        // Shows the banner ad on entry and keeps the screen awake.
        AdsManager.instance.ShowBanner();
        Screen.sleepTimeout=SleepTimeout.NeverSleep;
    }
    public void quit ()
	{
		Application.Quit();
	}
	public void Play(){
		Application.LoadLevel("LevelsSelection");
	}
	/// <summary>
	/// Turns sound on and swaps the toggles so the off button shows; offdd does the reverse.
	/// AudioListener.volume is global, so the setting carries across scenes.
	/// </summary>
	public void onn()
	{
		AudioListener.volume = 1;
		on.SetActive (false);
		off.SetActive (true);
	}
	public void offdd()
	{
		AudioListener.volume = 0;
		on.SetActive (true);
		off.SetActive (false);
	}
	public void settings(){
		panelsetings.SetActive (true);
	}
	public void settingsoff(){
		panelsetings.SetActive (false);
	}
	public void More(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void RateUs (){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.city.fire.truck.driving.firefighter.rescue.mission");
	}
	public void Exit(){
		Application.Quit ();
	}
	// Progress bar loading code starts here

	public void LoadTheLevel(int a)
	{
		loadingScreenBG.SetActive (true);
		fillImage.gameObject.SetActive (true);
		StartCoroutine (LoadLevelWithRealProgressBar (a));
	}

	/// <summary>
	/// Same loop as in GunSelection: the bar follows the load progress, and a reading of exactly
	/// 0.9f is shown as full.
	/// </summary>
	IEnumerator  LoadLevelWithRealProgressBar(int a)
	{
		ao = SceneManager.LoadSceneAsync(a);
		ao.allowSceneActivation = true;
		while (!ao.isDone)
		{
			fillImage.fillAmount = ao.progress;
			if(ao.progress == 0.9f){
				fillImage.fillAmount = 1;
			}
			yield return null;
		}
	}
}
