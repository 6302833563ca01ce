using UnityEngine;

public class sss : MonoBehaviour {
public GameObject one,two,three;
	// Use this for initialization
	void Start () {
	
		// Invoke order follows delay: three appears at 1.5s, one and two at 2s, and the menu loads
		// at 6s.
		Invoke ("ins2", 2f);
		Invoke ("ins3", 1.5f);
		Invoke ("ins", 6f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void ins(){
		Application.LoadLevel ("MenuScene");
	}
	public void ins2(){
		one.SetActive (true);
		two.SetActive (true);
	}

	public void ins3(){
		three.SetActive (true);
		
	
	}
}
