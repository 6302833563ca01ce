using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Hides this object about 4 seconds after its first frame.
/// </summary>
public class arrowoff : MonoBehaviour {
	// Use this for initialization
	void Start () {
        
       
	}
	
	// Update is called once per frame
	void Update () {

		// Starts a new wait every frame, and the first one to finish hides the object.
		StartCoroutine(wait());
	}
	IEnumerator wait(){
		yield  return new WaitForSeconds(4f);
		this.gameObject.SetActive(false);

	}
}
