/*
 * Checks that the logo scene loads the menu after three seconds, and that the settings for each
 * store build are written to PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{

	[Fact]
	public void LogoLoadsTheMenuAfterThreeSeconds ()
	{
		Program.Build("google");
		Application.LoadLevel(0);
		Assert.DoesNotContain("LoadLevel acc_mainMenuScene", Do("wait 2.9"));
		Assert.Contains("LoadLevel acc_mainMenuScene", Do("wait 0.2"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SettingsStoreTheStoreAndEachLinkAndIdUnderItsFieldName ()
	{
		Program.Build("samsung");
		Application.LoadLevel(0);
		var settings = GameObject.Find("GlobalSettingsAndVariables").GetComponent<GlobalSettingsAndVariables>();
		Assert.Equal("samsung", PlayerPrefs.GetString("appstore"));
		// Through reflection, every public string field of the settings component must equal the
		// PlayerPrefs string stored under that field's name.
		foreach (var field in typeof(GlobalSettingsAndVariables).GetFields())
			if (field.FieldType == typeof(string))
				Assert.Equal(field.GetValue(settings), PlayerPrefs.GetString(field.Name));
		Assert.Equal(15, PlayerPrefs.GetInt("numberOfTimesNeededToPlayForRateGameToAppear"));
	}

}
