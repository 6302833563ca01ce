/*
 * Spawns copies of ins at this object's position and rotation, one every TimeDelay frames, until
 * counter reaches totalenemies.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using ChartboostSDK;

public class ok : MonoBehaviour {
	public GameObject ins;
	public int a;
	public int b;
	public int TimeDelay;
	public int counter;public int totalenemies;
	// Use this for initialization
	void Start () {
		a = 0;
		b=1;
	}
	
	// Update is called once per frame
	void Update () {
		a++;
		// Counts frames, not seconds: TimeDelay 120 at 60 fps spawns every 2 seconds.
		if(a==TimeDelay && counter!=totalenemies){
			b=1;
			if(b==1){
				counter++;
                Instantiate(ins,transform.position,transform.rotation);
			b=2;
			}
			a=0;
		}
	}
	IEnumerator instant(){
		yield return new WaitForSeconds(20);
		Instantiate(ins,transform.position,transform.rotation);
	}
}
