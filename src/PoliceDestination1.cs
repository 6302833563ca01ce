/*
 * Fills a UI image while this object touches four tagged triggers at once, and drains it
 * otherwise. When the image is full and complete is not set, it switches off the bus, its camera
 * and its controls, and switches on the character and its markers. Trigger exits also destroy door
 * objects and set two static flags that freeze the game through timeScale. The fill runs on scaled
 * Time.time, so it stalls while timeScale is zero.
 */
using UnityEngine;
using UnityEngine.UI;
public class PoliceDestination1 : MonoBehaviour {
	public bool count,count2,count3,count4,Cartrig;
	public static bool complete,popuobool,sairenbpool;
	public GameObject sp;
	public GameObject Point, anothernew;
	public GameObject fireFighterch;
	public GameObject RccCam,PlayerBus,BusControl,ChControls;
     public GameObject CharcterPoint;
     public GameObject spriteplayer;
	public float nextt,ratef;

	public UIScript states;
	// Use this for initialization
	void Start () {
		count = false;
		count2 = false;
		count3 = false;
		count4 = false;
		Cartrig=false;
		complete=false;
		popuobool = false;



	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so time stays frozen while either static flag remains true.
		if (popuobool) {
			
			Time.timeScale = 0;
		}
		if (sairenbpool) {
			
			Time.timeScale = 0;
		}

		// Each step adds 0.01 and then waits ratef seconds, so filling from empty takes 100 steps;
		// with ratef 0.05 that is 5 seconds of holding all four contacts.
		if (count&count2&count3&count4&&Time.time>nextt){
			nextt=Time.time+ratef;
			sp.GetComponent<Image> ().fillAmount +=0.01f;
			sp.SetActive (true);
		}


		// Runs only on frames where the block above did not just push nextt forward, so the fill
		// never rises and drains in the same step.
		if ( Time.time>nextt && sp.GetComponent<Image> ().fillAmount < 1) {
			nextt=Time.time+ratef;
			sp.GetComponent<Image> ().fillAmount -=0.01f;
			sp.SetActive (false);
		}
        // Resetting the fill to 0 in this branch keeps the swap from repeating on the next frame.
        if (sp.GetComponent<Image>().fillAmount == 1 && complete==false)
        {
			count = false;
			count2 = false;
			count3 = false;
			count4 = false;
            sp.SetActive(false);

            sp.GetComponent<Image>().fillAmount = 0f;
			Point.SetActive (false);
			RccCam.SetActive(false);
            PlayerBus.SetActive(false);
            BusControl.SetActive(false);
			ChControls.SetActive(true);
			fireFighterch.SetActive(true);

			
			CharcterPoint.SetActive(true);
           anothernew.SetActive(true);
        }
        else if (sp.GetComponent<Image>().fillAmount == 1 && complete == true)
        {
          print("Com");
          anothernew.SetActive(true);
        }
        
	}

	void OnTriggerEnter(Collider col)
	{
         print("a");
		if (col.gameObject.tag == "11")
		{
			count = true;
            print("alf");
            
        }
		if (col.gameObject.tag == "22") {
			
			count2 = true;
        }
		if (col.gameObject.tag == "33") {
			
			count3 = true;
        }
		if (col.gameObject.tag == "44") {
			
			count4 = true;
		}
	}

	void OnTriggerExit(Collider col){
		if (col.gameObject.tag == "11") {
			
			count = false;
		}
		if (col.gameObject.tag == "22") {
			
			count2 = false;
		}
		if (col.gameObject.tag == "33") {
			
			count3 = false;
		}
		if (col.gameObject.tag == "44") {
			
			count4 = false;
		}

		if (col.gameObject.tag == "DoorOpen") {
			
			Destroy (col.gameObject);
		}
		if (col.gameObject.tag == "opn") {
            print("okkk");
			


		}
		if (col.gameObject.tag == "Destroy") {
			


		}
		if (col.gameObject.name == "Popup") {
			 
            print("dd");
			popuobool = true;
			Destroy (col.gameObject);
		}
		if (col.gameObject.name == "sairen") {


			sairenbpool = true;
			Destroy (col.gameObject);
		}
	}
	
}
