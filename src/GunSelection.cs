/*
 * Runs the gun shop screen, where the index i picks which gun model, spec panel, light and stat
 * panel are shown, and guns are bought with Cash or Gold before moving on to character selection.
 * Ownership is kept in PlayerPrefs as "UnlockedN" keys holding N, copied into the isGun flags at
 * Start. Update reads those keys every frame to switch the select button and price label.
 * ActiveCras must run whenever i changes so the visuals and the lock and buy buttons follow; Start
 * calls it with 0. HideAllGuns hides the models while a dialog is open, and Ok brings them back
 * through ActiveCras.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class GunSelection : MonoBehaviour {
    public Vector3 offset;
    public float speed = 2.5f;
    public Transform[] guns;
    public GameObject[] gunsSpecs;
    public GameObject[] gunlight;
    /// <summary>
    /// Index of the current gun. Update only wraps -1 and guns.Length back into range, e.g. with 6
    /// guns -1 becomes 5 and 6 becomes 0.
    /// </summary>
    public int i;
    /// <summary>
    /// Price per gun index, read as prices[i], so it needs an entry for every gun; a price of 0
    /// means the gun needs no unlock. Update shows it in the price label and Unlock charges it in
    /// Gold.
    /// </summary>
    public int[] prices;
    public GameObject unlockbtn;
    public GameObject lockBtn;
    public GameObject buy1;
    public GameObject buy2;
	public GameObject buy3;
	public GameObject buy4;
	public GameObject buy5;

    public GameObject equip1;
    public GameObject equip2;
	public GameObject equip3;
	public GameObject equip4;
	public GameObject equip5;

	public GameObject zero;
    public GameObject one;
    public GameObject two;
	public GameObject three;
	public GameObject four;
	public GameObject five;
	/// <summary>
	/// Price of gun i as last read from prices by Update; Unlock spends this amount of Gold.
	/// </summary>
	private int currCarPrice;
    public Text price;
    public Text price2;
    public Text gold;
    public Text cash;
    public Text playerLvl;
    public  Image lvlImage;
    private float lvlImageFill;


    public GameObject selectbtn;
    public GameObject cashDialog;
    public GameObject storeDialog;
    public GameObject noAdsDia;
    public GameObject yesAdsDia;

    
    public GameObject loadingScreenBG;
    public Image fillImage;
    private AsyncOperation ao;

    private int resumeGunIndex;
    /// <summary>
    /// Owned flags for guns 1 to 5, loaded in Start and set by the matching BuyGun method;
    /// ActiveCras reads them to choose between the lock and buy buttons and the equip button.
    /// </summary>
    public bool isGun1;
    public bool isGun2;
	public bool isGun3;
	public bool isGun4;
	public bool isGun5;


    void Start()
    {
		// A gun counts as owned only when its key stores its own number, e.g. "Unlocked3" must
		// read 3. A missing key reads 0, so these start false.
		isGun1 = PlayerPrefs.GetInt("Unlocked1") == 1;
        isGun2 = PlayerPrefs.GetInt("Unlocked2") == 2;
		isGun3 = PlayerPrefs.GetInt("Unlocked3") == 3;
		isGun4 = PlayerPrefs.GetInt("Unlocked4") == 4;
		isGun5 = PlayerPrefs.GetInt("Unlocked5") == 5;
        // Time.timeScale is global and persists across scene loads, so it is set back to normal
        // speed here.
        Time.timeScale = 1f;


        cashDialog.SetActive(false);
        noAdsDia.SetActive(false);
        yesAdsDia.SetActive(false);
        storeDialog.SetActive(false);

        PlayerPrefs.SetInt("FirstTime", 1);
        // Opens on gun 0, which also sets i to 0 and lays out its buttons.
        ActiveCras(0);
        // Fill is (LockLevels + 1) / 10 as a float, e.g. LockLevels 4 gives a fill of 0.5 and the
        // label "Lvl 5"; at 10 the bar is full.
        lvlImageFill = PlayerPrefs.GetInt("LockLevels") + 1;
        lvlImageFill = lvlImageFill/10;
        lvlImage.fillAmount = lvlImageFill;
        playerLvl.text = "Lvl " + (PlayerPrefs.GetInt("LockLevels")+1).ToString();

    }

	void Update()
	{
		gold.text = ""+PlayerPrefs.GetInt("Gold");         
		cash.text = ""+PlayerPrefs.GetInt("Cash");

        if (i < 0)
            i = guns.Length - 1;
        
        if (i == guns.Length)
            i = 0;
        
		// Gun 0's key is "Unlocked0", whose missing value 0 already equals i, so index 0 always
		// counts as owned here. At this point currCarPrice still holds the price read on the
		// previous frame; it is refreshed from prices[i] below.
		if (currCarPrice == 0||PlayerPrefs.GetInt("Unlocked" + i) == i){
			price.text = " ";
            price2.text = " ";
        }
        else{
			price2.text = "Unlock At";
			price.text = currCarPrice + " Cash";
        }
	       
        currCarPrice = prices[i];
		
        // A locked gun hides select again; the lock is left to ActiveCras and the buy methods.
        if (currCarPrice == 0||PlayerPrefs.GetInt("Unlocked" + i) == i)
        {
            lockBtn.SetActive(false);
            selectbtn.SetActive(true);
        }
        else
            selectbtn.SetActive(false);
    }




    public void FreeGold()
    {

        HideAllGuns();
    }

	/// <summary>
	/// Buys gun i with Gold at currCarPrice, storing "Unlocked"+i as i so Update will show select,
	/// and sets "unlockedLevels" to 0. Without enough Gold it hides the models and opens the store
	/// dialog.
	/// </summary>
	public void Unlock(){

		if (PlayerPrefs.GetInt("Gold") >= currCarPrice)        {
            PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - currCarPrice);
			PlayerPrefs.SetInt("Unlocked" + i, i);
            PlayerPrefs.SetInt("unlockedLevels", 0);
		}else{
            HideAllGuns();
            storeDialog.SetActive(true);
        }
	}

    /// <summary>
    /// Closes every dialog and calls ActiveCras(i) to show the current gun again after HideAllGuns
    /// hid its model.
    /// </summary>
    public void Ok()
    {
        ActiveCras(i);
        storeDialog.SetActive(false);
        noAdsDia.SetActive(false);
        yesAdsDia.SetActive(false);
        cashDialog.SetActive(false);
    }

    /// <summary>
    /// Saves i as "SelectedCar" for the next scene; the scene change asked for on the first line
    /// does not stop the rest of this method from running.
    /// </summary>
    public void Select()
    {
        Application.LoadLevel("CharacterSelection");
        HideAllGuns();
        PlayerPrefs.SetInt("SelectedCar", i);
    }


    public void PreviousLevel()
    {
        HideAllGuns();
        Application.LoadLevel("Main Menu");
    }
    // Progress bar loading code starts here
    public void LoadTheLevel(int a)
    {
        // Shows the loading screen and its bar, then loads build index a in the background.
        loadingScreenBG.SetActive(true);
        fillImage.gameObject.SetActive(true);
        StartCoroutine(LoadLevelWithRealProgressBar(a));
    }




    /// <summary>
    /// Copies the async load progress onto fillImage once per frame until loading is done. Unity
    /// reports 0.9 when loading is finished but activation is still pending, so a reading of
    /// exactly 0.9f is drawn as a full bar.
    /// </summary>
    IEnumerator  LoadLevelWithRealProgressBar(int a)
    {
        ao = SceneManager.LoadSceneAsync(a);
		ao.allowSceneActivation = true;
   
        while (!ao.isDone)
		{
            fillImage.fillAmount = ao.progress;
            
            if(ao.progress == 0.9f){
                fillImage.fillAmount = 1;
            }
                yield return null;
       	}
    }

    /// <summary>
    /// Makes gun j current. It sets i, shows the matching stat panel from zero to five, shows the
    /// lock and that gun's buy button for a locked gun 1 to 5 or the equip button for gun 0, and
    /// shows only guns[j] with its spec panel and light. For an owned gun 1 to 4, the equip and
    /// lock buttons keep their earlier state. gunsSpecs and gunlight need at least guns.Length
    /// entries.
    /// </summary>
    public void ActiveCras(int j)
    {
        i = j;
        if (j == 0 )
        {
            zero.SetActive(true);
            one.SetActive(false);
            two.SetActive(false);
			three.SetActive(false);
			four.SetActive(false);
			five.SetActive(false);
			buy1.SetActive(false);
			buy2.SetActive(false);
			buy3.SetActive(false);
			buy4.SetActive(false);
			buy5.SetActive(false);

		}
		if  (j == 1 )
		{
			zero.SetActive(false);
			one.SetActive(true);
			two.SetActive(false);
			three.SetActive(false);
			four.SetActive(false);
			five.SetActive(false);
		}
		if  (j == 2 )
		{
			zero.SetActive(false);
			one.SetActive(false);
           	two.SetActive(true);
			three.SetActive(false);
			four.SetActive(false);
			five.SetActive(false);
		}
		if  (j == 3 )
		{
			zero.SetActive(false);
			one.SetActive(false);
			two.SetActive(false);
			three.SetActive(true);
			four.SetActive(false);
			five.SetActive(false);
		}
		if  (j == 4 )
		{
			zero.SetActive(false);
			one.SetActive(false);
			two.SetActive(false);
			three.SetActive(false);
			four.SetActive(true);
			five.SetActive(false);
		 
		}
		// Gun 5 gets the equip button here first; the lock block below hides it again when isGun5
		// is false.
		if (j == 5 )
		{
			zero.SetActive(false);
			one.SetActive(false);
			two.SetActive(false);
			three.SetActive(false);
			four.SetActive(false);
			five.SetActive(true);

			equip1.SetActive(true);
			buy1.SetActive(false);
			buy2.SetActive(false);
			buy3.SetActive(false);
			buy4.SetActive(false);
			buy5.SetActive(false);



		}

        // Start loads the isGun flags from the "Unlocked" keys that the buy methods and Unlock save.
        if (j == 0)
		{
			equip1.SetActive(true);
			lockBtn.SetActive(false);
			buy1.SetActive(false);
			buy2.SetActive(false);
			buy3.SetActive(false);
			buy4.SetActive(false);
			buy5.SetActive(false);

		}
        // A locked gun shows only its own buy button next to the lock, with the other buy buttons
        // hidden.
        if (j == 1 && !isGun1)
		{
			
			equip1.SetActive(false);
			lockBtn.SetActive(true);
			buy1.SetActive(true);

			buy2.SetActive(false);
			buy3.SetActive(false);
			buy4.SetActive(false);
			buy5.SetActive(false);
		}
		if (j == 2 && !isGun2)
		{
			equip1.SetActive(false);
			lockBtn.SetActive(true);
			buy2.SetActive(true);
			buy1.SetActive(false);

			buy3.SetActive(false);
			buy4.SetActive(false);
			buy5.SetActive(false);
		}
		if (j == 3 && !isGun3)
		{
			equip1.SetActive(false);
			lockBtn.SetActive(true);
			buy3.SetActive(true);
			buy1.SetActive(false);
			buy2.SetActive(false);

			buy4.SetActive(false);
			buy5.SetActive(false);
		}
		if (j == 4 && !isGun4)
		{
			equip1.SetActive(false);
			lockBtn.SetActive(true);
			buy4.SetActive(true);
			buy1.SetActive(false);
			buy2.SetActive(false);
			buy3.SetActive(false);
			buy5.SetActive(false);
		}

		if (j == 5 && !isGun5)
		{
			equip1.SetActive(false);
			lockBtn.SetActive(true);
			buy5.SetActive(true);
			buy1.SetActive(false);
			buy2.SetActive(false);
			buy3.SetActive(false);
			buy4.SetActive(false);

		}



		for (int x = 0; x < guns.Length; x++)
            if (x == j)
            {
                guns[x].gameObject.SetActive(true);
                gunsSpecs[x].SetActive(true);
                gunlight[x].SetActive(true);
            }
            else
            {
                guns[x].gameObject.SetActive(false);
                gunsSpecs[x].SetActive(false);
                gunlight[x].SetActive(false);
            }
    }


	/// <summary>
	/// Prices are fixed in the BuyGun methods at 300, 500, 700, 1500 and 5000 Cash for guns 1 to 5,
	/// apart from the prices array. On success both the key and isGun1 are set, so ActiveCras
	/// treats the gun as owned without a restart. With too little Cash, the cash dialog replaces
	/// the store dialog.
	/// </summary>
	public void BuyGun1(){
		
		if (PlayerPrefs.GetInt("Cash") >= 300)        {
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 300);
			buy1.SetActive(false);
			equip1.SetActive(true);
			lockBtn.SetActive(false);
			PlayerPrefs.SetInt("Unlocked1", 1);
			isGun1 = true;
		}else{
			storeDialog.SetActive(false);
			cashDialog.SetActive(true);
		}
	}
	public void BuyGun2(){

		if (PlayerPrefs.GetInt("Cash") >= 500)        {
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 500);
			buy2.SetActive(false);
			equip1.SetActive(true);
			lockBtn.SetActive(false);

			PlayerPrefs.SetInt("Unlocked2", 2);
			isGun2 = true;

		}else{
			storeDialog.SetActive(false);
			cashDialog.SetActive(true);
		}
	}
	public void BuyGun3(){

		if (PlayerPrefs.GetInt("Cash") >= 700)        {
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 700);
			buy3.SetActive(false);
			equip1.SetActive(true);
			lockBtn.SetActive(false);

			PlayerPrefs.SetInt("Unlocked3", 3);
			isGun3 = true;
		}else{
			storeDialog.SetActive(false);
			cashDialog.SetActive(true);
		}
	}
	public void BuyGun4(){

		if (PlayerPrefs.GetInt("Cash") >= 1500)        {
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 1500);
			buy4.SetActive(false);
			equip1.SetActive(true);
			lockBtn.SetActive(false);

			PlayerPrefs.SetInt("Unlocked4", 4);
			isGun4 = true;

		}else{
			storeDialog.SetActive(false);
			cashDialog.SetActive(true);
		}
	}

	public void BuyGun5(){

		if (PlayerPrefs.GetInt("Cash") >= 5000)        {
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 5000);
			buy5.SetActive(false);
			equip1.SetActive(true);
			lockBtn.SetActive(false);

			PlayerPrefs.SetInt("Unlocked5", 5);
			isGun5 = true;

		}else{
			storeDialog.SetActive(false);
			cashDialog.SetActive(true);
		}
	}




	/// <summary>
	/// Hides only the models; the spec panels and lights stay as ActiveCras left them.
	/// </summary>
	void HideAllGuns(){
		for (int x = 0; x < guns.Length; x++)
            guns[x].gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the store dialog over hidden models; Ok restores them.
    /// </summary>
    public void ShowStore()
    {
        HideAllGuns();
        storeDialog.SetActive(true);
        cashDialog.SetActive(false);
    }

}
