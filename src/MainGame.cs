/*
 * Runs the in-game flow: it counts a timer, tracks deaths and plays in PlayerPrefs, toggles pause
 * through Time.timeScale, and turns taps on named 2D colliders into menu actions. StartTimer, Won
 * and Lost are not called within this class. The gameOver flag is shared: it stops the timer chain
 * and blocks the Escape pause.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class MainGame : MonoBehaviour
{

	public TextMesh timer3DText;
	public int timeInGame;


	public TextMesh deaths3DText;
	public GameObject PostGamePopUp;
	public GameObject PausePopUp;
	public bool paused;
	public GameObject pauseButton;
	public bool gameStarted;
	
	
	bool timerStarted ;
	
	
	/// <summary>
	/// Set by Won and Lost and never cleared here; it ends the timer chain and disables the Escape
	/// pause.
	/// </summary>
	bool gameOver ;
	
	
	public Sounds sounds;


	public MainGame() {
		timerStarted = false;
		gameOver = false;
	}

	/// <summary>
	/// Needs an active object named PauseButton, a Sounds object, and both pop-ups assigned in the
	/// inspector, as each is used without a null check.
	/// </summary>
	public virtual void Awake ()
	{
		pauseButton = GameObject.Find("PauseButton");
		pauseButton.SetActive(true);
		PausePopUp.SetActive(false);
		PostGamePopUp.SetActive(false);
		
		sounds = (Sounds)GameObject.Find("Sounds").GetComponent( typeof(Sounds) );
	}

	public virtual void Start ()
	{
		deaths3DText.text = "Deaths\n" + PlayerPrefs.GetInt("playerDeaths");
		// Counts each load of a scene holding this component as a play; a missing key reads as 0,
		// so the first game stores 1.
		PlayerPrefs.SetInt("numberOfTimesPlayed", PlayerPrefs.GetInt("numberOfTimesPlayed") + 1);
		Debug.Log("############ numberOfTimesPlayed = " + PlayerPrefs.GetInt("numberOfTimesPlayed"));
	}

	public virtual void Update ()
	{
		if(Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Only the first collider the ray meets is tested, and a hit tagged PreGamePopUp wins
			// over every name test, so taps on that pop-up do nothing.
			RaycastHit2D hit = Physics2D.GetRayIntersection(ray);
			if(hit.collider != null && hit.collider.transform.tag == "PreGamePopUp") {
				// Touches on the pre-game pop-up are ignored.
			}else if(hit.collider != null && hit.collider.transform.name == "PlayNextButton") {
				sounds.PlayTouchSound();
				Application.LoadLevel(Application.loadedLevel + 1);
			}else if(hit.collider != null && hit.collider.transform.name == "MoreGamesButton") {
				sounds.PlayTouchSound();
				OpenMoreGames();
			}else if(hit.collider != null && hit.collider.transform.name == "MainMenuButton") {
				sounds.PlayTouchSound();
				Application.LoadLevel("acc_mainMenuScene");
			}else if(hit.collider != null && hit.collider.transform.name == "PauseButton") {
				sounds.PlayTouchSound();
				StartCoroutine(Pause());
			}else if(hit.collider != null && hit.collider.transform.name == "ResumeButton") {
				sounds.PlayTouchSound();
				StartCoroutine(Pause());
			}else if(hit.collider != null && hit.collider.transform.name == "RateGameButton") {
				sounds.PlayTouchSound();
				ShowRateGameLink();
			}else if(hit.collider != null && hit.collider.transform.name == "RemoveAdsButton") {
				sounds.PlayTouchSound();
				GameObject.Find("IAPPersistentObject").BroadcastMessage("TryToPurchaseProduct", 0);
			}else if(hit.collider != null && hit.collider.transform.name == "galaxyClash2Promo") {
				sounds.PlayTouchSound();
				// The promo target depends on the stored store name; for stores other than google,
				// amazon or ios the tap only plays the sound.
				if(PlayerPrefs.GetString("appstore") == "google") {
					Application.OpenURL("market://details?id=google.telronia.com.game.plane.client");
				}else if(PlayerPrefs.GetString("appstore") == "amazon") {
					Application.OpenURL("amzn://apps/android?p=amazon.telronia.com.game.plane.client");
				}else if(PlayerPrefs.GetString("appstore") == "ios") {
					Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_ios"));
				}
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape) && !gameOver) {
			StartCoroutine(Pause());
		}
	}

	/// <summary>
	/// Starts the self-rescheduling timer chain; each call starts another chain, so two calls add
	/// two per tick.
	/// </summary>
	public virtual void StartTimer ()
	{
		UpdateTimeInGame();
	}

	public virtual IEnumerator Won ()
	{
		pauseButton.SetActive(false);
		gameOver = true;
		// WaitForSeconds counts scaled time; gameOver, set above, already stops the timer chain.
		yield return new WaitForSeconds(1);
		ShowChartBoostAd();
		PostGamePopUp.SetActive(true);
	}

	public virtual void Lost ()
	{
		gameOver = true;
		PlayerPrefs.SetInt("playerDeaths", PlayerPrefs.GetInt("playerDeaths") + 1);
		// The ad shows only on every fifth death: counts 5, 10 and 15 pass the modulo test, 6
		// through 9 do not.
		if(PlayerPrefs.GetInt("playerDeaths") % 5 == 0) {
			ShowChartBoostAd();
		}
	}

	public virtual void UpdateTimeInGame ()
	{
		timeInGame++;
		timer3DText.text = "Timer\n" + timeInGame;
		if(!gameOver) {
			// Invoke fires at most once per frame, so the 0.01 s delay advances the counter about
			// once per frame, near 60 per second under a 60 fps cap; with timeScale 0 the Invoke
			// waits, freezing the timer while paused.
			Invoke("UpdateTimeInGame", 0.01f);
		}
	}

	public virtual IEnumerator Pause ()
	{
		paused = !paused;
		if(paused == true) {
			// A timeScale of 0 also halts FixedUpdate movement and scaled Invoke delays, so grass
			// and the timer stop until the toggle restores 1.
			Time.timeScale = 0;
			PausePopUp.SetActive(true);
		}else if(paused == false) {
			Time.timeScale = 1;
			PausePopUp.SetActive(false);
			yield return new WaitForSeconds(0.2f);
		}
	}

	public virtual void ShowRateGameLink ()
	{
		if(PlayerPrefs.GetString("appstore") == "google") {
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_googlePlay"));
		}else if(PlayerPrefs.GetString("appstore") == "amazon") {
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_amazon"));
		}else if(PlayerPrefs.GetString("appstore") == "ios") {
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_ios"));
		}else if(PlayerPrefs.GetString("appstore") == "slideme") {
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_slideme"));
		}else if(PlayerPrefs.GetString("appstore") == "opera") {
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_opera"));
		}else if(PlayerPrefs.GetString("appstore") == "samsung") {
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_samsung"));
		}else if(PlayerPrefs.GetString("appstore") == "mobango") {
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_mobango"));
		}
	}

	public virtual void ShowChartBoostAd ()
	{
		if(GameObject.Find("ChartboostPersistentObject") != null) {
			GameObject.Find("ChartboostPersistentObject").BroadcastMessage("ShowChartboostAd_invoked");
		}
	}

	public virtual void OpenMoreGames ()
	{
		if(PlayerPrefs.GetString("appstore") == "google") {
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_googlePlay"));
		}else if(PlayerPrefs.GetString("appstore") == "amazon") {
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_amazon"));
		}else if(PlayerPrefs.GetString("appstore") == "ios") {
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_ios"));
		}else if(PlayerPrefs.GetString("appstore") == "slideme") {
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_slideme"));
		}else if(PlayerPrefs.GetString("appstore") == "opera") {
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_opera"));
		}else if(PlayerPrefs.GetString("appstore") == "samsung") {
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_samsung"));
		}else if(PlayerPrefs.GetString("appstore") == "mobango") {
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_mobango"));
		}
	}

	public virtual void Showleaderboards ()
	{
	}

	public virtual void Main ()
	{
	}

}
