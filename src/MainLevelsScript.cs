/*
 * Drives the level-select screen. Start loads the locked-level prefab, finds the shared Sounds
 * object and tints the buttons of levels already reached, based on the mainLevelUnlocked value
 * stored in PlayerPrefs. Update turns each tap into a raycast and plays a touch sound on a
 * recognised button. It then loads a scene, opens a store page, starts a purchase, or shows the
 * locked notice when stored progress is too low. Escape returns to the main menu.
 */
using UnityEngine;
using Random = UnityEngine.Random;





[System.Serializable]
public class MainLevelsScript : MonoBehaviour
{
	public Sounds sounds;
	/// <summary>
	/// Start replaces any Inspector value with the LevelLocked prefab loaded from Resources, and a
	/// new copy is spawned for each tap on a locked level.
	/// </summary>
	public GameObject levelLocked;

	/// <summary>
	/// Tinted by CheckUnlockedLevels from index 0 upward, so the array must be long enough for the
	/// highest index that method reaches.
	/// </summary>
	public GameObject[] buttons;

	// Use this for initialization
	public virtual void  Start (){
		
		levelLocked = (GameObject) Resources.Load("LevelLocked");
		
		// Needs a scene object named Sounds; if none exists, Find returns null and this line
		// throws, and every tap branch calls this reference.
		sounds =  (Sounds) GameObject.Find("Sounds").GetComponent(typeof(Sounds));	
		
		CheckUnlockedLevels();
		
	}
	
	/// <summary>
	/// Stored progress read from PlayerPrefs; 0, the value read for a missing key, means no button
	/// gets tinted.
	/// </summary>
	public int mainLevelUnlocked;
	/// <summary>
	/// Index of the last button to tint, computed as mainLevelUnlocked minus 24.
	/// </summary>
	public int noOfLevelsUnlocked;


	public virtual void  CheckUnlockedLevels (){
	
		
		mainLevelUnlocked = PlayerPrefs.GetInt("mainLevelUnlocked");
		
		
		// With no stored progress the method returns before touching any button, so every button
		// keeps the colour it has in the scene.
		if(mainLevelUnlocked == 0)
		return;
		
		// Worked example: a stored 27 gives 3, so the loop tints buttons 0 through 3. The tap
		// checks in Update let Level1 through Level4 open for the same value, because Level5 needs
		// more than 27.
		noOfLevelsUnlocked = mainLevelUnlocked - 24;
		
		// The bound is inclusive, so one more button is tinted than the value of
		// noOfLevelsUnlocked.
		for(int x =0; x <= noOfLevelsUnlocked; x++)
			buttons[x].GetComponent<SpriteRenderer>().color = new Color(0,255,0,1);


	}


	// Update is called once per frame
	public virtual void  Update (){
	
		
	
	
		// Only the main camera is used, and only the first named button matched in the else-if
		// chain acts on a tap.
		if (Input.GetMouseButtonDown(0))
		{
			
			
		var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		var hit = Physics2D.GetRayIntersection(ray, Mathf.Infinity);


		 if (hit.collider != null && hit.collider.transform.name == "PlayGameButton")	   {	
				
			sounds.PlayTouchSound();

				
			 Application.LoadLevel("acc_mainGameScene");
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "MainMenuButton")	   {	
				
			sounds.PlayTouchSound();

				
			 Application.LoadLevel("acc_mainMenuScene");
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "galaxyClash2Promo")	   {	
				
			sounds.PlayTouchSound();

			// The promo button picks its target from the appstore preference; any other value
			// plays the sound and opens nothing.
			if(PlayerPrefs.GetString("appstore") == "google")
			Application.OpenURL("market://details?id=google.telronia.com.game.plane.client"); 

			else if(PlayerPrefs.GetString("appstore") == "amazon")
			Application.OpenURL("amzn://apps/android?p=amazon.telronia.com.game.plane.client");

			else if(PlayerPrefs.GetString("appstore") == "ios")
			Application.OpenURL( PlayerPrefs.GetString("moreGamesPage_ios")  );
				 
			}
			else if (hit.collider != null && hit.collider.transform.name == "RemoveAdsButton")	   {	
				
			sounds.PlayTouchSound();
   
				
			 // The purchase request needs a scene object named IAPPersistentObject, since Find is
			 // used without a check; the 0 argument is passed through as given.
			 GameObject.Find("IAPPersistentObject").BroadcastMessage("TryToPurchaseProduct", 0);	
			 
			}
		
			else if (hit.collider != null && hit.collider.transform.name == "Level1")	   {	
				
			// The first level has no lock check and always loads. Each button name is one higher
			// than the scene it loads, and this shift holds for every LevelN branch below.
			sounds.PlayTouchSound();

				 Application.LoadLevel("Level0");
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level2")	   {	
				
			sounds.PlayTouchSound();

			// Each LevelN from 2 to 30 opens scene Level(N-1) only when stored progress is greater
			// than N + 22, so Level2 needs at least 25 and Level30 at least 53. Otherwise a new
			// locked-notice copy is spawned at x 0, y 0, z -10, and this script never destroys
			// these copies.
			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 24)
				 Application.LoadLevel("Level1");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level3")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 25)
				 Application.LoadLevel("Level2");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level4")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 26)
				 Application.LoadLevel("Level3");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level5")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 27)
				 Application.LoadLevel("Level4");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level6")	   {	
				
			sounds.PlayTouchSound();

			// The test is strictly greater than 28, so Level6 needs 29 or more; a stored 28 shows
			// the locked notice here.
			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 28)
				 Application.LoadLevel("Level5");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level7")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 29)
				 Application.LoadLevel("Level6");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level8")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 30)
				 Application.LoadLevel("Level7");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level9")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 31)
				 Application.LoadLevel("Level8");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level10")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 32)
				 Application.LoadLevel("Level9");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level11")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 33)
				 Application.LoadLevel("Level10");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level12")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 34)
				 Application.LoadLevel("Level11");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level13")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 35)
				 Application.LoadLevel("Level12");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level14")	   {	
				
			sounds.PlayTouchSound();

			// Level14 opens scene Level13 once progress reaches 37; at 36 or below the notice
			// appears.
			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 36)
				 Application.LoadLevel("Level13");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level15")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 37)
				 Application.LoadLevel("Level14");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level16")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 38)
				 Application.LoadLevel("Level15");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level17")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 39)
				 Application.LoadLevel("Level16");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level18")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 40)
				 Application.LoadLevel("Level17");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level19")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 41)
				 Application.LoadLevel("Level18");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level20")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 42)
				 Application.LoadLevel("Level19");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level21")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 43)
				 Application.LoadLevel("Level20");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level22")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 44)
				 Application.LoadLevel("Level21");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level23")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 45)
				 Application.LoadLevel("Level22");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level24")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 46)
				 Application.LoadLevel("Level23");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level25")	   {	
				
			sounds.PlayTouchSound();

			// Level25 opens scene Level24 once progress reaches 48, which matches tinting indices
			// up to 24 in CheckUnlockedLevels.
			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 47)
				 Application.LoadLevel("Level24");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level26")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 48)
				 Application.LoadLevel("Level25");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level27")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 49)
				 Application.LoadLevel("Level26");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level28")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 50)
				 Application.LoadLevel("Level27");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level29")	   {	
				
			sounds.PlayTouchSound();

			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 51)
				 Application.LoadLevel("Level28");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "Level30")	   {	
				
			sounds.PlayTouchSound();

			// Last branch: Level30 opens scene Level29 from a stored value of 53. Any collider
			// name not matched in the chain is ignored, although the ray was still cast.
			if(PlayerPrefs.GetInt("mainLevelUnlocked") > 52)
				 Application.LoadLevel("Level29");
			 else
		  	 	Instantiate(levelLocked, new Vector3(0,0,-10), Quaternion.identity);
			 
			}
			
			


			
		}	



		// Escape is checked outside the click block, so it returns to the main menu on any frame,
		// whether or not a tap happened.
		if(Input.GetKeyDown(KeyCode.Escape))
		{

			Application.LoadLevel("acc_mainMenuScene");

		}



	}
    public virtual void Main()
    {
    }
}
