using UnityEngine;

/// <summary>
/// Switches this object from its first child to its second, 3.5 seconds after start.
/// </summary>
public class helideslvel3 : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Invoke ("Des", 3.5f);
	}
	public void Des(){
		// Needs at least two children.
		transform.GetChild (0).gameObject.SetActive (false);
		transform.GetChild (1).gameObject.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
