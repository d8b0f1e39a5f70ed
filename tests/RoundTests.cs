/*
 * Drives the two-player main game scene through timed rounds with Do commands, then checks which
 * objects are shown, their text and the values stored in PlayerPrefs. The tests cover the
 * countdown end, the delayed post-game popup, stored wins across Play Again, a draw, and the rate
 * and remove-ads buttons.
 */
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{

	static bool Shown (string name)
	{
		return GameObject.Find(name) != null;
	}

	[Fact]
	public void CountdownEndsTheRoundOnceAndAStrictWinIsStored ()
	{
		Open("acc_mainGame_2Players");
		Do("send MainGame_2Players UpdatePlayer1Score 2");
		// The round lasts 30 seconds: at 29.9 no ad has been shown and one timer still reads 1,
		// and by 30.1 the ad has been shown and the timer reads 0.
		Assert.DoesNotContain("ad shown", Do("wait 29.9"));
		Assert.Equal("Timer\n1", Text("timer13DText"));
		Assert.Contains("ad shown", Do("wait 0.2"));
		Assert.Equal("Timer\n0", Text("timer23DText"));
		Assert.False(Shown("p1OneJumpButton"));
		// The popup must not appear at 31.9 seconds but must appear by 32.1, about two seconds
		// after the round ends.
		Do("wait 1.8");
		Assert.False(Shown("PostGamePopUp"));
		Do("wait 0.2");
		Assert.True(Shown("PostGamePopUp") && Shown("player1winPopUp") && Shown("player2loosePopUp"));
		Assert.False(Shown("drawPopUp") || Shown("player2winPopUp"));
		// The ad is not shown a second time in the five seconds after the popup appears.
		Assert.DoesNotContain("ad shown", Do("wait 5"));
		Assert.Equal(1, PlayerPrefs.GetInt("Player1Wins"));
		Assert.Equal("Timer\n0", Text("timer13DText"));
	}

	[Fact]
	public void PlayAgainKeepsTheWinsAndADrawAddsNone ()
	{
		Open("acc_mainGame_2Players");
		// Waiting 32.1 seconds gets past the round end and the popup delay.
		Do("send MainGame_2Players UpdatePlayer2Score 1", "wait 32.1");
		Assert.True(Shown("player2winPopUp") && Shown("player1loosePopUp"));
		Assert.Contains("LoadLevel acc_mainGame_2Players", Do("tap PlayAgainButton", "wait 0.02"));
		Assert.Equal("P2 wins\n1", Text("player2Wins3DText"));
		Assert.Equal("Score\n0", Text("player2Score3DText"));
		Do("wait 32.1");
		Assert.True(Shown("drawPopUp"));
		Assert.False(Shown("player1winPopUp") || Shown("player2winPopUp"));
		// The draw adds no win, so Player1Wins stays 0 and Player2Wins keeps the 1 from the first
		// round.
		Assert.Equal(0, PlayerPrefs.GetInt("Player1Wins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Player2Wins"));
	}

	[Fact]
	public void RateGameShowsFromTheThresholdAndRemoveAdsHidesAfterAPurchase ()
	{
		Open("acc_mainGame_2Players");
		// With a threshold of 2, the first finished round does not show the rate button and the
		// second one does.
		PlayerPrefs.SetInt("numberOfTimesNeededToPlayForRateGameToAppear", 2);
		Do("wait 32.1");
		Assert.False(Shown("RateGameButton"));
		Assert.True(Shown("RemoveAdsButton"));
		PlayerPrefs.SetInt("playerMadeAPurchase", 1);
		Do("tap PlayAgainButton", "wait 32.1");
		Assert.True(Shown("RateGameButton"));
		Assert.False(Shown("RemoveAdsButton"));
	}

	[Fact]
	public void RemoveAdsAndRateGameAnswerOnlyThroughCameraTwo ()
	{
		Open("acc_mainGame_2Players");
		PlayerPrefs.SetInt("numberOfTimesNeededToPlayForRateGameToAppear", 1);
		Do("wait 32.1");
		Assert.Contains("purchase of product 0 refused: unpaid", Do("tap RemoveAdsButton"));
		Assert.Contains("OpenURL https://example.com/rateGameLink_googlePlay", Do("tap RateGameButton"));
		foreach (var name in new[] { "RemoveAdsButton", "RateGameButton" }) {
			// Each button keeps its x but moves to y 0 and z 0, and after that the taps must
			// produce no output.
			var button = GameObject.Find(name).transform;
			button.position = new Vector3(button.position.x, 0, 0);
		}
		Assert.Empty(Do("tap RemoveAdsButton", "tap RateGameButton"));
	}

}
