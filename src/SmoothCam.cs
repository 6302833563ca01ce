/*
 * Runs a character-select screen. A camera follows whichever entry of selectAnimal matches count,
 * arrow buttons step count through 0 to 10, and play buttons store a choice and load the "Level
 * Selection" scene. On every frame, Update reloads cash and an unlock count from PlayerPrefs and
 * turns on the matching start objects. It then calls TargetChange to activate the chosen entry and
 * point target at it, and shows one sp object for count. LateUpdate then eases the camera toward a
 * spot above and behind target.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Smooth cam.
/// </summary>
/// 
public class SmoothCam : MonoBehaviour
{
	
    
    /// <summary>
    /// Transform followed in LateUpdate. TargetChange replaces it every frame with the selected
    /// entry of selectAnimal, so a value set in the Inspector only matters until the first Update.
    /// </summary>
    public Transform target;
	/// <summary>
	/// Offset behind the target along its backward axis, in world units; height is the offset along
	/// its up axis.
	/// </summary>
	public float distance;
	public float height;
	/// <summary>
	/// positionDamping and rotationDamping are per-second caps on movement and turning. LateUpdate
	/// multiplies them by TSpeed and Rspeed respectively.
	/// </summary>
	public float positionDamping;
	public float rotationDamping;
    public float TSpeed;
    public float Rspeed;
    public int a;
    /// <summary>
    /// Index of the selected entry, kept in 0 to 10 by the arrow methods. It is used both as the
    /// index into selectAnimal and to pick which sp object is shown.
    /// </summary>
    public int count;

    /// <summary>
    /// Needs at least count + 1 entries, so eleven once the arrows reach 10, because TargetChange
    /// reads selectAnimal[count] directly.
    /// </summary>
    public GameObject[] selectAnimal;
    public GameObject start1;
    public GameObject start2;
    public GameObject start3;
    public GameObject start4;
    public GameObject start5;
    public GameObject start6;
    public GameObject start7;
    public GameObject start8;
    public GameObject start9;
    public GameObject start10;


    public GameObject dragon1;
    public GameObject d2;
    public GameObject d3;
    public GameObject sp1;
    public GameObject sp2;
    public GameObject sp3;
    public GameObject sp4;
    public GameObject sp5;
    public GameObject sp6;
    public GameObject sp7;
    public GameObject sp8;
    public GameObject sp9;
    public GameObject sp10;
    public GameObject sp11;
    public GameObject unlock11;
    public GameObject unlock222;
    public GameObject unlock33;
    public GameObject unlock44;

    /// <summary>
    /// Unlock count read from the "opll" key each frame, while cash mirrors "cashall".
    /// </summary>
    public int Cashfor;
    public int cash;


    void Start()
    {
        // Time.timeScale of 1 matters because LateUpdate scales every step by Time.deltaTime,
        // which is zero while the scale is zero, leaving the camera frozen.
        count = 0;
        Time.timeScale = 1;
    }


    /// <summary>
    /// Each unlock method spends the price of that item from cash and saves the rest under
    /// "cashall", which Update reloads on every frame.
    /// </summary>
    public void unlock1()
    {
        // Example: with 350 cash this spends 200 and saves 150, and a later unlock2 call then
        // fails its 400 check and changes nothing.
        if (cash >=200)
        {
            cash -= 200;
            PlayerPrefs.SetInt("cashall", cash);
            start1.SetActive(true);
         }
     }
    public void unlock2()
    {
        if (cash >= 400)
        {
            cash -= 400;
            PlayerPrefs.SetInt("cashall", cash);
            start2.SetActive(true);
        }
    }
    public void unlock3()
    {
        if (cash >= 600)
        {
            cash -= 600;
            PlayerPrefs.SetInt("cashall", cash);
        }
    }

    public void unlock4()
    {
        if (cash >= 800)
        {
            cash -= 800;
            PlayerPrefs.SetInt("cashall", cash);
        }
    }

    public void unlock5()
    {
        if (cash >= 1000)
        {
            cash -= 1000;
            PlayerPrefs.SetInt("cashall", cash);
        }
    }
    public void unlock6()
    {
        if (cash >= 1200)
        {
            cash -= 1200;
            PlayerPrefs.SetInt("cashall", cash);
        }
    }

    public void unlock7()
    {
        if (cash >= 1400)
        {
            cash -= 1400;
            PlayerPrefs.SetInt("cashall", cash);
        }
    }

    public void unlock8()
    {
        if (cash >= 1600)
        {
            cash -= 1600;
            PlayerPrefs.SetInt("cashall", cash);
        }
    }
    public void unlock9()
    {
        if (cash >= 1800)
        {
            cash -= 1800;
            PlayerPrefs.SetInt("cashall", cash);
        }
    }

    public void unlock10()
    {
        if (cash >=2000)
        {
            cash -= 2000;
            PlayerPrefs.SetInt("cashall", cash);
        }
    }

    

    public void unlock111()
    {
        if (cash >= 2200)
        {
            cash -= 2200;
            PlayerPrefs.SetInt("cashall", cash);
        }
    }

    /// <summary>
    /// Unity calls Reset when the component is added or reset in the editor, filling these
    /// defaults. The camera sits 3 units behind and 1 above the target, moving up to 6 units and
    /// turning up to 60 degrees per second before the speed factors apply.
    /// </summary>
    public void Reset()
	{
		distance=3; height=1; positionDamping=6; rotationDamping=60;
	
	}
	public void play1()
	{
        // Stores the chosen index under "PlayerInfo" before the scene load so the next scene can
        // read it; play2 through play11 store 1 through 10 the same way.
        PlayerPrefs.SetInt("PlayerInfo", 0);
        Application.LoadLevel ("Level Selection");
	}
	public void play2()
	{
        PlayerPrefs.SetInt("PlayerInfo", 1);
        Application.LoadLevel ("Level Selection");
	}
	public void play3()
	{
        PlayerPrefs.SetInt("PlayerInfo", 2);
        Application.LoadLevel ("Level Selection");
	}
	public void play4()
	{
        PlayerPrefs.SetInt("PlayerInfo", 3);
        Application.LoadLevel ("Level Selection");
	}

	public void play5()
	{
        PlayerPrefs.SetInt("PlayerInfo", 4);
        Application.LoadLevel ("Level Selection");
	}
	public void play6()
	{
        PlayerPrefs.SetInt("PlayerInfo", 5);
        Application.LoadLevel ("Level Selection");
	}
	public void play7()
	{
        PlayerPrefs.SetInt("PlayerInfo", 6);
        Application.LoadLevel ("Level Selection");
	}
	public void play8()
	{
        PlayerPrefs.SetInt("PlayerInfo", 7);
        Application.LoadLevel ("Level Selection");
	}
	
	public void play9()
	{
        PlayerPrefs.SetInt("PlayerInfo", 8);
        Application.LoadLevel ("Level Selection");
	}
	public void play10()
	{
        PlayerPrefs.SetInt("PlayerInfo", 9);
        Application.LoadLevel ("Level Selection");
	}
	
	public void play11()
	{
        PlayerPrefs.SetInt("PlayerInfo", 10);
        Application.LoadLevel ("Level Selection");
	}

    void Update()
    {
        // Because cash is overwritten from "cashall" each frame, a change made only to the field
        // lasts at most until the next Update.
        cash = PlayerPrefs.GetInt("cashall");
        Cashfor = PlayerPrefs.GetInt("opll");

        // These checks form a ladder, not exclusive cases. A saved count of n turns on start1
        // through startn.
        if (Cashfor >= 1)
        {
            print("200");

            start1.SetActive(true);

        }
        if (Cashfor >= 2)
        {
            print("400");
            start2.SetActive(true);
        }
        if (Cashfor >= 3)
        {
            start3.SetActive(true);

        }
        if (Cashfor >= 4)
        {
            start4.SetActive(true);
        }
        if (Cashfor >= 5)
        {
            start5.SetActive(true);

         }
        if (Cashfor >= 6)
        {
            start6.SetActive(true);

        }
        if (Cashfor >= 7)
        {
            start7.SetActive(true);
        }
        if (Cashfor >= 8)
        {
            start8.SetActive(true);
        }
        if (Cashfor >= 9)
        {
            start9.SetActive(true);
        }
        if (Cashfor >= 10)
        {
            start10.SetActive(true);
        }
        if (Cashfor >= 2200)
        {
            cash = -2200;
        }



        // TargetChange runs here so target already points at the current selection when LateUpdate
        // runs later in the same frame.
        TargetChange();
        if (count == 0)
        {

            // Only counts 0 to 2 set dragon1, d2 and d3, so for higher counts these keep whatever
            // state the last of those cases left.
            dragon1.SetActive(true);
            d2.SetActive(false);
            d3.SetActive(false);
            sp1.SetActive(true);
            sp2.SetActive(false);
            sp3.SetActive(false);
            sp4.SetActive(false);
            sp5.SetActive(false);
            sp6.SetActive(false);
            sp7.SetActive(false);
            sp8.SetActive(false);
            sp9.SetActive(false);
            sp10.SetActive(false);

            sp11.SetActive(false);
        }

        if (count == 1)
        {

            d2.SetActive(true);
            dragon1.SetActive(false);
            d3.SetActive(false);

            sp1.SetActive(false);
            sp2.SetActive(true);
            sp3.SetActive(false);
            sp4.SetActive(false);
            sp5.SetActive(false);
            sp6.SetActive(false);
            sp7.SetActive(false);
            sp8.SetActive(false);
            sp9.SetActive(false);
            sp10.SetActive(false);

            sp11.SetActive(false);
        }
        if (count == 2)
        {
            // From count 2 upward the matching case also writes count to "PlayerInfo", while
            // counts 0 and 1 leave the saved value unchanged.
            PlayerPrefs.SetInt("PlayerInfo", 2);
            d2.SetActive(false);
            dragon1.SetActive(false);
            d3.SetActive(true);

            sp1.SetActive(false);
            sp2.SetActive(false);
            sp3.SetActive(true);
            sp4.SetActive(false);
            sp5.SetActive(false);
            sp6.SetActive(false);
            sp7.SetActive(false);
            sp8.SetActive(false);
            sp9.SetActive(false);
            sp10.SetActive(false);

            sp11.SetActive(false);
        }

        if (count == 3)
        {
            sp1.SetActive(false);
            sp2.SetActive(false);
            sp3.SetActive(false);
            sp4.SetActive(true);
            sp5.SetActive(false);
            sp6.SetActive(false);
            sp7.SetActive(false);
            sp8.SetActive(false);
            sp9.SetActive(false);
            sp10.SetActive(false);



            sp11.SetActive(false);

            PlayerPrefs.SetInt("PlayerInfo", 3);
        }
        if (count == 4)
        {
            sp1.SetActive(false);
            sp2.SetActive(false);
            sp3.SetActive(false);
            sp4.SetActive(false);
            sp5.SetActive(true);
            sp6.SetActive(false);
            sp7.SetActive(false);
            sp8.SetActive(false);
            sp9.SetActive(false);
            sp10.SetActive(false);


            sp11.SetActive(false);
            PlayerPrefs.SetInt("PlayerInfo", 4);
        }
        if (count == 5)
        {
            sp1.SetActive(false);
            sp2.SetActive(false);
            sp3.SetActive(false);
            sp4.SetActive(false);
            sp5.SetActive(false);
            sp6.SetActive(true);
            sp7.SetActive(false);
            sp8.SetActive(false);
            sp9.SetActive(false);
            sp10.SetActive(false);


            sp11.SetActive(false);

            PlayerPrefs.SetInt("PlayerInfo", 5);
        }

        if (count == 6)
        {
            sp1.SetActive(false);
            sp2.SetActive(false);
            sp3.SetActive(false);
            sp4.SetActive(false);
            sp5.SetActive(false);
            sp6.SetActive(false);
            sp7.SetActive(true);
            sp8.SetActive(false);
            sp9.SetActive(false);
            sp10.SetActive(false);

            sp11.SetActive(false);
            PlayerPrefs.SetInt("PlayerInfo", 6);
        }
        if (count == 7)
        {
            sp1.SetActive(false);
            sp2.SetActive(false);
            sp3.SetActive(false);
            sp4.SetActive(false);
            sp5.SetActive(false);
            sp6.SetActive(false);
            sp7.SetActive(false);
            sp8.SetActive(true);
            sp9.SetActive(false);
            sp10.SetActive(false);



            sp11.SetActive(false);
            PlayerPrefs.SetInt("PlayerInfo", 7);
        }
        if (count == 8)
        {
            sp1.SetActive(false);
            sp2.SetActive(false);
            sp3.SetActive(false);
            sp4.SetActive(false);
            sp5.SetActive(false);
            sp6.SetActive(false);
            sp7.SetActive(false);
            sp8.SetActive(false);
            sp9.SetActive(true);
            sp10.SetActive(false);



            sp11.SetActive(false);
            PlayerPrefs.SetInt("PlayerInfo", 8);
        }

        if (count == 9)
        {
            sp1.SetActive(false);
            sp2.SetActive(false);
            sp3.SetActive(false);
            sp4.SetActive(false);
            sp5.SetActive(false);
            sp6.SetActive(false);
            sp7.SetActive(false);
            sp8.SetActive(false);
            sp9.SetActive(false);
            sp10.SetActive(true);



            sp11.SetActive(false);

            PlayerPrefs.SetInt("PlayerInfo", 9);
        }

        if (count == 10)
        {
            sp1.SetActive(false);
            sp2.SetActive(false);
            sp3.SetActive(false);
            sp4.SetActive(false);
            sp5.SetActive(false);
            sp6.SetActive(false);
            sp7.SetActive(false);
            sp8.SetActive(false);
            sp9.SetActive(false);
            sp10.SetActive(false);

            sp11.SetActive(true);
            PlayerPrefs.SetInt("PlayerInfo", 10);
        }
    }
	
	public void LateUpdate() 
	{
		ensureReferencesAreIntact();

		// Example: a target at the origin facing +z with up +y, height 1 and distance 3 gives a
		// wanted position of (0, 1, -3).
		Vector3 wantedPosition = target.position + target.up * height - target.forward * distance ;
		
		// The look direction uses the camera position from before this frame's move, so rotation
		// trails position by one step.
		Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
		
		// MoveTowards never overshoots the wanted position. With damping 6, TSpeed 1 and a 0.02
		// second frame, the camera moves at most 0.12 units.
		transform.position = Vector3.MoveTowards(transform.position, wantedPosition, positionDamping * Time.deltaTime * TSpeed);

		// The turn is capped at rotationDamping * deltaTime * Rspeed degrees, for example 60 *
		// 0.02 * 1 = 1.2 degrees per frame, and stops exactly at the wanted rotation.
		transform.rotation = Quaternion.RotateTowards(transform.rotation,wantedRotation,rotationDamping * Time.deltaTime * Rspeed);
		
	}
	
	private void ensureReferencesAreIntact()
	{
		// Disabling the component stops Unity from calling Update and LateUpdate on later frames.
		if (target == null)
		{
			Debug.LogError("No target is set in the SmoothFollow Script attached to "+name);
			enabled = false;
		}
	}
	public void RightArrow()
	{

		// Counts 0 to 9 step up by one, and 10 wraps to 0.
		if (count < 10)
		{
			count++;
		}
		else
		{
			count = 0;
		}
		Debug.Log(count);
	}

	public void LeftArrow()
	{
		
		// Stepping left from 0 wraps to 10, so both arrows walk the same cycle of eleven entries.
		if (count == 0)
		{
			count = 10;
		}
		else
		{
			count--;
		}
		Debug.Log(count);
	}

	public void TargetChange()
	{
		// Every entry except the one at count is turned off, so exactly one entry stays active
		// while count is within the array.
		for (int i = 0; i < selectAnimal.Length; i++)
		{
			if (i == count)
			{
				selectAnimal[count].SetActive(true);
				// Maps the active entry's GameObject name to the "SelectedAnimal" value. Names
				// other than the four listed store 0, the same as "Dragon1".
				switch (selectAnimal[count].name)
				{
					case "Dragon1":
						PlayerPrefs.SetInt("SelectedAnimal", 0);
						break;

					case "Dragon2":
						PlayerPrefs.SetInt("SelectedAnimal", 1);
						// The value read from "locii" only decides whether a log message is
						// printed; the selection is stored either way.
						int locii = PlayerPrefs.GetInt("locii");
						if (locii == 2)
						{
							print("good");
						}
						break;

					case "Dragon3":
						PlayerPrefs.SetInt("SelectedAnimal", 2);
						break;

					case "Dragon4":
						int locii2 = PlayerPrefs.GetInt("locii2");
						if (locii2 == 2)
						{
							print("good1");
						}
						PlayerPrefs.SetInt("SelectedAnimal", 3);
						break;

					default:
						PlayerPrefs.SetInt("SelectedAnimal", 0);
						break;
				}
			}
			else
			{
				selectAnimal[i].SetActive(false);
			}
		}

		// selectAnimal must hold an entry at count here, since the new target is read from it
		// directly after the loop.
		target = selectAnimal[count].transform;
	}
}
