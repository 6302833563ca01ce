using UnityEngine;
using UnityEngine.UI;
public class tramsformchdemo : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves 5 units per second along local forward.
		this.transform.Translate (Vector3.forward * Time.deltaTime * 5f);
	}
}
