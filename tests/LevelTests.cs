/*
 * Checks a level's MainGame through taps, the back key, sent messages and waits. It covers the
 * timer, pausing by time scale 0, and the post-game popup and ads after a win or every fifth loss.
 * It also covers the death and play counters kept in PlayerPrefs, and the store links and purchase
 * button.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{

	[Fact]
	public void TimerCountsUpUntilTheGameIsOver ()
	{
		Open("Level0");
		Do("send MainGame StartTimer", "wait 0.5");
		Assert.Equal("Timer\n31", Text("timer3DText"));
		Do("send MainGame Lost", "wait 0.1");
		string stopped = Text("timer3DText");
		Do("wait 1");
		Assert.Equal(stopped, Text("timer3DText"));
	}

	[Fact]
	public void PauseAndResumeButtonsAndTheBackKeyTogglePause ()
	{
		Open("Level0");
		foreach (var command in new[] { "tap PauseButton", "tap ResumeButton", "key escape", "key escape" }) {
			bool pausing = Time.timeScale == 1;
			Do(command);
			Assert.Equal(pausing ? 0 : 1, Time.timeScale);
			// Find sees only active objects, so the popup is found only while the game is paused.
			Assert.Equal(pausing, GameObject.Find("PausePopUp") != null);
		}
		Do("send MainGame Lost", "key escape");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("PausePopUp"));
	}

	[Fact]
	public void WonHidesPauseAndShowsTheAdAndPostGamePopUpAfterOneSecond ()
	{
		Open("Level0");
		// 0.9 s is 54 frames, and the later 0.2 s brings the total to 66, so the ad and popup must
		// appear between them, around the one-second mark.
		Assert.DoesNotContain("ad shown", Do("send MainGame Won", "wait 0.9"));
		Assert.Null(GameObject.Find("PauseButton"));
		Assert.Null(GameObject.Find("PostGamePopUp"));
		Assert.Contains("ad shown", Do("wait 0.2"));
		Assert.NotNull(GameObject.Find("PostGamePopUp"));
	}

	[Fact]
	public void LostAddsADeathEachTimeAndShowsAnAdOnEveryFifth ()
	{
		Open("Level0");
		Assert.Equal("Deaths\n0", Text("deaths3DText"));
		Assert.Equal(1, PlayerPrefs.GetInt("numberOfTimesPlayed"));
		for (int death = 1; death <= 10; death++)
			Assert.Equal(death % 5 == 0, Do("send MainGame Lost").Contains("ad shown"));
		Do("scene Level0", "wait 0.02");
		Assert.Equal("Deaths\n10", Text("deaths3DText"));
		// The count is expected to rise by one each time Level0 is laid: 1 after Open and 2 after
		// the reload.
		Assert.Equal(2, PlayerPrefs.GetInt("numberOfTimesPlayed"));
	}

	[Fact]
	public void PostGameAndPauseButtonsLoadTheirScenesAndThePreGamePopUpTakesNoTap ()
	{
		Open("Level0");
		Assert.Empty(Do("tap PreGamePopUp"));
		Do("send MainGame Won", "wait 1.1");
		Assert.Contains("LoadLevel Level1", Do("tap PlayNextButton"));
		// Build index 5 is Level1, which comes after the logo, main menu, levels, main game and
		// Level0 scenes at indexes 0 to 4.
		Assert.Equal(5, Application.loadedLevel);
		Assert.Contains("LoadLevel acc_mainMenuScene", Do("wait 0.02", "tap PauseButton", "tap MainMenuButton"));
	}

	[Fact]
	public void StoreButtonsOpenTheStoredStoresAddressAndRemoveAdsIsRefused ()
	{
		Open("Level0", "ios");
		Do("send MainGame Won", "wait 1.1");
		Assert.Contains("OpenURL https://example.com/rateGameLink_ios", Do("tap RateGameButton"));
		Assert.Contains("OpenURL https://example.com/moreGamesPage_ios", Do("tap MoreGamesButton"));
		Assert.Contains("OpenURL https://example.com/moreGamesPage_ios", Do("tap galaxyClash2Promo"));
		Assert.Contains("purchase of product 0 refused: unpaid", Do("tap RemoveAdsButton"));
		Assert.Equal(0, PlayerPrefs.GetInt("playerMadeAPurchase"));
	}

	[Fact]
	public void StoreButtonsOpenNothingForAStoreThatNoneNames ()
	{
		Open("Level0");
		PlayerPrefs.SetString("appstore", "unknown");
		Do("send MainGame Won", "wait 1.1");
		// Only the touch sound is expected, and it prints as Play Sounds because the stub
		// AudioSource prints its object's name.
		Assert.Equal(new[] { "Play Sounds", "Play Sounds", "Play Sounds" }, Do("tap RateGameButton", "tap MoreGamesButton", "tap galaxyClash2Promo"));
	}

}
