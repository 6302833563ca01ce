using UnityEngine;

/// <summary>
/// Deactivates this object 10 seconds after it starts.
/// </summary>
public class offf : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Invoke ("offff", 10f);
	}
	public void offff(){
		this.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
