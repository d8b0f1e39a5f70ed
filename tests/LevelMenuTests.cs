/*
 * Checks the level menu. Button colours and taps follow the stored mainLevelUnlocked value, a
 * locked level shows a copy of the LevelLocked notice, and the play, main-menu and back inputs
 * load their scenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelMenuTests : GameTest
{

	static Color ColourOf (int level)
	{
		return GameObject.Find("Level" + level).GetComponent<SpriteRenderer>().color;
	}

	[Fact]
	public void UnlockedButtonsAreColouredAndNoneWithoutTheKey ()
	{
		Open("acc_levelsScene");
		Assert.All(Enumerable.Range(1, 30), level => Assert.Equal(new Color(1, 1, 1, 1), ColourOf(level)));
		PlayerPrefs.SetInt("mainLevelUnlocked", 26);
		Do("scene acc_levelsScene", "wait 0.02");
		// With the key at 26, only levels 1 to 3 are expected to be coloured. This matches the
		// next test, where level L opens once the key reaches L + 23.
		Assert.All(Enumerable.Range(1, 30), level => Assert.Equal(level <= 3 ? new Color(0, 255, 0, 1) : new Color(1, 1, 1, 1), ColourOf(level)));
	}

	[Fact]
	public void EachLevelButtonOpensItsLevelOnlyOnceUnlocked ()
	{
		Open("acc_levelsScene");
		Assert.Contains("LoadLevel Level0", Do("tap Level1"));
		for (int level = 2; level <= 30; level++) {
			PlayerPrefs.SetInt("mainLevelUnlocked", level + 22);
			Do("scene acc_levelsScene", "wait 0.02");
			Assert.DoesNotContain(Do("tap Level" + level), line => line.StartsWith("LoadLevel"));
			// The locked tap should have made one copy of the notice, and tapping that copy must
			// not add another.
			Do("tap LevelLocked(Clone)");
			Assert.Single(GameObject.FindObjectsOfType<GameObject>(), shown => shown.name == "LevelLocked(Clone)");
			PlayerPrefs.SetInt("mainLevelUnlocked", level + 23);
			// Level L loads the scene named Level(L-1), so tapping Level2 opens Level1.
			Assert.Contains("LoadLevel Level" + (level - 1), Do("scene acc_levelsScene", "wait 0.02", "tap Level" + level));
		}
	}

	[Fact]
	public void PlayGameMainMenuAndTheBackKeyLoadTheirScenes ()
	{
		Open("acc_levelsScene");
		Assert.Contains("LoadLevel acc_mainGameScene", Do("tap PlayGameButton"));
		Assert.Contains("LoadLevel acc_mainMenuScene", Do("scene acc_levelsScene", "wait 0.02", "tap MainMenuButton"));
		Assert.Contains("LoadLevel acc_mainMenuScene", Do("scene acc_levelsScene", "wait 0.02", "key escape"));
	}

}
