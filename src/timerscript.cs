using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Counts down `time` and shows it as mm:ss. At zero or below it fails the level through UIScript
/// on this object, unless that level has already succeeded.
/// </summary>
public class timerscript : MonoBehaviour {
	public Text timetext;
	public float time;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		time -= Time.deltaTime;
		// 125.7 seconds shows as 02:05.
		int minutes = (int)time / 60;
		int seconds =(int) time % 60;
		if(time > 0)
		{
		timetext.text =string.Format ("{0:00}:{1:00}",minutes,seconds);
		}
		else if (!gameObject.GetComponent<UIScript>().dia_success.activeSelf)
		{
			gameObject.GetComponent<UIScript>().Dia_Failed();
		}
	}
}
