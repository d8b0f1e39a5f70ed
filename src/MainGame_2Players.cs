/*
 * Runs a timed two-player scoring round and its result screen. Awake resets the popups and buttons
 * in the scene. Start fills in the timers, the scores and the stored win counts. Other code adds
 * points through UpdatePlayer1Score and UpdatePlayer2Score and starts the clock by setting
 * timerStarted. Update then drives a once-a-second UpdateTime countdown and, when the countdown
 * reaches zero, launches the GameOver coroutine once, guarded by gameOver; win totals, play count
 * and store links are kept in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

[System.Serializable]
public class MainGame_2Players : MonoBehaviour
{
	public int player1Score;
	public int player2Score;

	public Camera camera1;
	public Camera camera2;
	
	public TextMesh player1Score3DText;
	public TextMesh player2Score3DText;

	public TextMesh timer13DText;
	public TextMesh timer23DText;

	public TextMesh player1Wins3DText;
	public TextMesh player2Wins3DText;

	public GameObject PostGamePopUp;
	public GameObject PreGamePopUp;
	
	public GameObject player1winPopUp;
	public GameObject player2winPopUp;
	public GameObject player1loosePopUp;
	public GameObject player2loosePopUp;

	public GameObject drawPopUp;

	public GameObject removeAdsButton;

	public GameObject p1OneJumpButton;
	public GameObject p1TwoJumpButton;
	public GameObject p2OneJumpButton;
	public GameObject p2TwoJumpButton;

	/// <summary>
	/// One-shot trigger set from outside; Update clears it on the frame it sees it, so each setting
	/// schedules the countdown only once.
	/// </summary>
	public bool timerStarted;
	/// <summary>
	/// Latches when the countdown ends, so Update does not disable the buttons and restart GameOver
	/// on every later frame.
	/// </summary>
	bool gameOver = false;
	/// <summary>
	/// Seconds left in the round, counted down by UpdateTime and shown on both timer texts.
	/// </summary>
	public int givenTimeInGame = 30;
	
	public GameObject rateGameButton;

	public Sounds sounds;

    public virtual void  Awake (){
	
	
		// Time.timeScale carries over between scene loads in Unity, so it is forced back to normal
		// speed before the round begins.
		Time.timeScale = 1;

		// A stored purchase flag of 1 hides the remove-ads button; a missing key reads as 0 and
		// leaves it visible.
		if(PlayerPrefs.GetInt("playerMadeAPurchase") == 1)
			removeAdsButton.SetActive(false);

		PreGamePopUp.SetActive(true);

		p1OneJumpButton.SetActive(true);
		p2OneJumpButton.SetActive(true);
		p1TwoJumpButton.SetActive(true);
		p2TwoJumpButton.SetActive(true);

		player1winPopUp.SetActive(false);
		player1loosePopUp.SetActive(false);
		player2winPopUp.SetActive(false);
		player2loosePopUp.SetActive(false);
		drawPopUp.SetActive(false);
		PostGamePopUp.SetActive(false);





		// Needs a scene object named Sounds; if none exists, Find returns null and this line
		// throws, and every tap handler relies on this reference.
		sounds =  (Sounds) GameObject.Find("Sounds").GetComponent(typeof(Sounds));	

	   
	}


   
	public virtual void  Start (){
	
	
		timer13DText.text = "Timer\n" + givenTimeInGame;
		timer23DText.text = "Timer\n" + givenTimeInGame;

		player1Score3DText.text = "Score\n" + player1Score;
		player2Score3DText.text = "Score\n" + player2Score; 
		
		player1Wins3DText.text = "P1 wins\n" + PlayerPrefs.GetInt("Player1Wins");
		player2Wins3DText.text = "P2 wins\n" + PlayerPrefs.GetInt("Player2Wins");


		// Counts every load of this scene, including Play Again reloads; GameOver compares this
		// count with the rate-game threshold.
		PlayerPrefs.SetInt("numberOfTimesPlayed", PlayerPrefs.GetInt("numberOfTimesPlayed") + 1);

        Debug.Log("############ numberOfTimesPlayed = "+PlayerPrefs.GetInt("numberOfTimesPlayed"));

	}
	
	

	public virtual void  Update (){
	
	
		// The same tap is cast through both cameras. camera1 hits are checked for play-again,
		// more-games and main-menu, and camera2 hits for play-again, remove-ads and rate-game; the
		// else-if chain acts on the first match only.
		if (Input.GetMouseButtonDown(0))
		 {
		  
			 
			Ray ray1 = camera1.ScreenPointToRay(Input.mousePosition);
			Ray ray2 = camera2.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit2D hit = Physics2D.GetRayIntersection(ray1, Mathf.Infinity);	
			RaycastHit2D hit2 = Physics2D.GetRayIntersection(ray2, Mathf.Infinity);	
			
			
			if (hit.collider != null && hit.collider.transform.name == "PlayAgainButton")	   {	
				
			sounds.PlayTouchSound();	

			 Application.LoadLevel("acc_mainGame_2Players");
			 
			}
			else if (hit2.collider != null && hit2.collider.transform.name == "PlayAgainButton")	   {	
				
			sounds.PlayTouchSound();

			 Application.LoadLevel("acc_mainGame_2Players");
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "MoreGamesButton")	   {	
				
			sounds.PlayTouchSound();	

			 OpenMoreGames();
			 
			}
			else if (hit.collider != null && hit.collider.transform.name == "MainMenuButton")	   {	
				
			sounds.PlayTouchSound();	

			 Application.LoadLevel("acc_mainMenuScene");
			 
			}
			else if (hit2.collider != null && hit2.collider.transform.name == "RemoveAdsButton")	   {	
				
			sounds.PlayTouchSound();	

			 // Uses the result of Find without a check, so an object named IAPPersistentObject
			 // must exist.
			 GameObject.Find("IAPPersistentObject").BroadcastMessage("TryToPurchaseProduct", 0);
			 
			}
			else if (hit2.collider != null && hit2.collider.transform.name == "RateGameButton")	   {	
				
			sounds.PlayTouchSound();	
							
				
			 ShowRateGameLink();
			 
			}
		 }


		if(Input.GetKeyDown(KeyCode.Escape))
		{
		
			Application.LoadLevel("acc_mainMenuScene");

		}


		// Clearing the flag first stops InvokeRepeating from being called every frame, which would
		// stack several countdowns.
		if(timerStarted)
		{
			
		timerStarted = false;
		InvokeRepeating("UpdateTime", 1, 1);


		}

		// With the default of 30, UpdateTime reaches 0 after about 30 seconds; this block then
		// runs once and turns off all four jump buttons.
		if(givenTimeInGame <= 0 && gameOver == false)
		{
		p1OneJumpButton.SetActive(false);
		p2OneJumpButton.SetActive(false);
		p1TwoJumpButton.SetActive(false);
		p2TwoJumpButton.SetActive(false);


		gameOver = true;

		StartCoroutine(GameOver());

		}
	
	
	}



	/// <summary>
	/// Shows an ad and sets the rate button at once, then waits two seconds of scaled time before
	/// showing the post-game popup and the outcome.
	/// </summary>
	public virtual System.Collections.IEnumerator  GameOver (){
	
	
				
		ShowChartBoostAd(); 

		  
		// Both values come from PlayerPrefs; if neither key is set, both read 0, and 0 >= 0 shows
		// the button.
		if(PlayerPrefs.GetInt("numberOfTimesPlayed") >= PlayerPrefs.GetInt("numberOfTimesNeededToPlayForRateGameToAppear"))
			rateGameButton.SetActive(true);
		else
		 	rateGameButton.SetActive(false);


		yield return new WaitForSeconds(2.0f);



		PostGamePopUp.SetActive(true);

		// Only a clear winner adds to the stored win totals, and a tie just shows the draw popup;
		// for example, 12 to 9 increments Player1Wins and shows the player 1 win and player 2 lose
		// popups.
		if(player1Score > player2Score)
		{
			PlayerPrefs.SetInt("Player1Wins", PlayerPrefs.GetInt("Player1Wins") + 1);
			player1winPopUp.SetActive(true);
			player2loosePopUp.SetActive(true);
		}
		else if(player1Score < player2Score)
		{
			PlayerPrefs.SetInt("Player2Wins", PlayerPrefs.GetInt("Player2Wins") + 1);
			player2winPopUp.SetActive(true);
			player1loosePopUp.SetActive(true);
			

		}
		else if(player1Score == player2Score)
		{
				
			drawPopUp.SetActive(true);


		}



	} 



	/// <summary>
	/// Adds the given amount, which nothing stops from being negative, and refreshes player 1's
	/// text; UpdatePlayer2Score mirrors this for player 2.
	/// </summary>
	public virtual void  UpdatePlayer1Score ( int  score  ){
	
	
		player1Score += score;

		player1Score3DText.text = "Score\n" + player1Score;


	}


	public virtual void  UpdatePlayer2Score ( int  score  ){
	
	
		player2Score += score;

		player2Score3DText.text = "Score\n" + player2Score;


	}




	/// <summary>
	/// Each call while the time is above 0 takes off one second; the first call that finds 0
	/// cancels the repeat, and the texts are refreshed either way.
	/// </summary>
	public virtual void  UpdateTime (){

		if(givenTimeInGame > 0)
		    givenTimeInGame--;


		else if(givenTimeInGame == 0)
		    CancelInvoke("UpdateTime");

		timer13DText.text = "Timer\n" + givenTimeInGame;
		timer23DText.text = "Timer\n" + givenTimeInGame;


	}





	/// <summary>
	/// Does nothing when no object with that name is in the scene.
	/// </summary>
	public virtual void  ShowChartBoostAd (){

		if(GameObject.Find("ChartboostPersistentObject") != null)
		   GameObject.Find("ChartboostPersistentObject").BroadcastMessage("ShowChartboostAd_invoked");

		   
	}



	public virtual void  ShowRateGameLink (){
	
			
	    // Picks a stored link by the appstore preference; an unset or unlisted value opens
	    // nothing. OpenMoreGames follows the same pattern with its own keys.
	    if(PlayerPrefs.GetString("appstore") == "google")
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_googlePlay")); 

		else if(PlayerPrefs.GetString("appstore") == "amazon")
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_amazon"));

		else if(PlayerPrefs.GetString("appstore") == "ios")
			Application.OpenURL( PlayerPrefs.GetString("rateGameLink_ios")  );

		else if(PlayerPrefs.GetString("appstore") == "slideme")
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_slideme"));

		else if(PlayerPrefs.GetString("appstore") == "opera")
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_opera"));

		else if(PlayerPrefs.GetString("appstore") == "samsung")
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_samsung"));

		else if(PlayerPrefs.GetString("appstore") == "mobango")
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_mobango"));
				 
	}





	//Opens our more games page URL in the mobile's browser.
	public virtual void  OpenMoreGames (){
	
	    
	    if(PlayerPrefs.GetString("appstore") == "google")
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_googlePlay")); 

		else if(PlayerPrefs.GetString("appstore") == "amazon")
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_amazon"));

		else if(PlayerPrefs.GetString("appstore") == "ios")
			Application.OpenURL( PlayerPrefs.GetString("moreGamesPage_ios")  );

		else if(PlayerPrefs.GetString("appstore") == "slideme")
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_slideme"));

		else if(PlayerPrefs.GetString("appstore") == "opera")
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_opera"));

		else if(PlayerPrefs.GetString("appstore") == "samsung")
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_samsung"));

		else if(PlayerPrefs.GetString("appstore") == "mobango")
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_mobango"));

	
	
	}


	public virtual void  Showleaderboards (){
	
	

	}


	public virtual void  Main (){}


}
