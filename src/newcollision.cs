/*
 * Drains a UI image by 0.01 for each particle collision with the object named fire. Once the image
 * is empty, it deactivates that object and reports success through UIScript two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
public class newcollision : MonoBehaviour {
	public int a;
	public GameObject imge;
	public UIScript script;
	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
	

	}

	void OnParticleCollision(GameObject particleHolderObject)
	{
		
		if(particleHolderObject.name == "fire")
		{
			a++;
			imge.GetComponent<Image>().fillAmount -= 0.01f;
			print ("good");
			if(imge.GetComponent<Image>().fillAmount == 0)
			{
				Invoke ("late",2f);
				particleHolderObject.SetActive (false);
			}

		}

	}
	void late(){
		script.Dia_Success ();
	}
}
