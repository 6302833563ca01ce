using UnityEngine;

/// <summary>
/// Spins on z at 0.7 turns per second, which is 252 degrees per second.
/// </summary>
public class rotation : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0, 0, 360 * Time.deltaTime * 0.7f);
	}
}
