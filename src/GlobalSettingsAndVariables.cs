/*
 * Publishes the store choice, the per-store ad IDs and signatures, the more-games and rate-game
 * links, and a play-count threshold from inspector fields into PlayerPrefs when the object wakes.
 * Other scripts such as MainGame never touch this component; they read the same keys back with
 * PlayerPrefs.GetString or GetInt, so each key string here is the contract with those readers.
 * Because Awake rewrites every key on each load, values set in the inspector replace whatever was
 * persisted before.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GlobalSettingsAndVariables : MonoBehaviour
{
/// <summary>
/// Stored by name through ToString, and MainGame compares that name with lowercase strings such as
/// google, amazon and ios, so a member of AppStores matches a branch only if its name is spelled
/// exactly that way.
/// </summary>
public AppStores appstore;
public  string amazon_amazonAdsID ;
public  string googlePlay_admobID ;
public  string amazon_admobID ;
public  string ios_admobID ;
public  string slideme_admobID ;
public  string opera_admobID ;
public  string samsung_admobID ;
public  string mobango_admobID ;
public  string googlePlay_chartboostID ;
public  string googlePlay_chartboostAppSignature ;
public  string amazon_chartboostID ;
public  string amazon_chartboostAppSignature ;
public  string ios_chartboostID ;
public  string ios_chartboostAppSignature ;
public  string slideme_chartboostID ;
public  string slideme_chartboostAppSignature ;
public  string opera_chartboostID ;
public  string opera_chartboostAppSignature ;
public  string samsung_chartboostID ;
public  string samsung_chartboostAppSignature ;
public  string mobango_chartboostID ;
public  string mobango_chartboostAppSignature ;
public  string moreGamesPage_googlePlay ;
public  string moreGamesPage_amazon ;
public  string moreGamesPage_ios ;
public  string moreGamesPage_slideme ;
public  string moreGamesPage_opera ;
public  string moreGamesPage_samsung ;
public  string moreGamesPage_mobango ;
public  string rateGameLink_googlePlay ;
public  string rateGameLink_amazon ;
public  string rateGameLink_ios ;
public  string rateGameLink_slideme ;
public  string rateGameLink_opera ;
public  string rateGameLink_samsung ;
public  string rateGameLink_mobango ;
/// <summary>
/// Written to PlayerPrefs under its own name; MainGame separately raises a numberOfTimesPlayed
/// counter each time a game scene starts.
/// </summary>
public int numberOfTimesNeededToPlayForRateGameToAppear;

	
/// <summary>
/// Only the link fields and the threshold get defaults here, empty strings and 15; the ID and
/// signature fields take their values from serialized inspector data.
/// </summary>
public GlobalSettingsAndVariables() {
        moreGamesPage_googlePlay = string.Empty;
        moreGamesPage_amazon = string.Empty;
        moreGamesPage_ios = string.Empty;
        moreGamesPage_slideme = string.Empty;
        moreGamesPage_opera = string.Empty;
        moreGamesPage_samsung = string.Empty;
        moreGamesPage_mobango = string.Empty;
        rateGameLink_googlePlay = string.Empty;
        rateGameLink_amazon = string.Empty;
        rateGameLink_ios = string.Empty;
        rateGameLink_slideme = string.Empty;
        rateGameLink_opera = string.Empty;
        rateGameLink_samsung = string.Empty;
        rateGameLink_mobango = string.Empty;
        numberOfTimesNeededToPlayForRateGameToAppear = 15;
}
	public virtual void Awake ()
	{
		// Writing in Awake puts the keys in place before any Start of the same scene load runs,
		// such as MainGame.Start; the log echoes the stored store name for checking in the
		// console.
		PlayerPrefs.SetString("appstore", appstore.ToString( ));
		Debug.Log(PlayerPrefs.GetString("appstore"));
		PlayerPrefs.SetString("amazon_amazonAdsID", amazon_amazonAdsID);
		
		PlayerPrefs.SetString("googlePlay_admobID", googlePlay_admobID);
		PlayerPrefs.SetString("amazon_admobID", amazon_admobID);
		PlayerPrefs.SetString("ios_admobID", ios_admobID);
		PlayerPrefs.SetString("slideme_admobID", slideme_admobID);
		PlayerPrefs.SetString("opera_admobID", opera_admobID);
		PlayerPrefs.SetString("samsung_admobID", samsung_admobID);
		PlayerPrefs.SetString("mobango_admobID", mobango_admobID);
		
		PlayerPrefs.SetString("googlePlay_chartboostID", googlePlay_chartboostID);
		PlayerPrefs.SetString("googlePlay_chartboostAppSignature", googlePlay_chartboostAppSignature);
		PlayerPrefs.SetString("amazon_chartboostID", amazon_chartboostID);
		PlayerPrefs.SetString("amazon_chartboostAppSignature", amazon_chartboostAppSignature);
		PlayerPrefs.SetString("ios_chartboostID", ios_chartboostID);
		PlayerPrefs.SetString("ios_chartboostAppSignature", ios_chartboostAppSignature);
		PlayerPrefs.SetString("slideme_chartboostID", slideme_chartboostID);
		PlayerPrefs.SetString("slideme_chartboostAppSignature", slideme_chartboostAppSignature);
		PlayerPrefs.SetString("opera_chartboostID", opera_chartboostID);
		PlayerPrefs.SetString("opera_chartboostAppSignature", opera_chartboostAppSignature);
		PlayerPrefs.SetString("samsung_chartboostID", samsung_chartboostID);
		PlayerPrefs.SetString("samsung_chartboostAppSignature", samsung_chartboostAppSignature);
		PlayerPrefs.SetString("mobango_chartboostID", mobango_chartboostID);
		PlayerPrefs.SetString("mobango_chartboostAppSignature", mobango_chartboostAppSignature);
		// Links default to empty strings, so an entry left blank in the inspector is stored as
		// empty and later passed to Application.OpenURL as is.
		PlayerPrefs.SetString("moreGamesPage_googlePlay", moreGamesPage_googlePlay);
		PlayerPrefs.SetString("moreGamesPage_amazon", moreGamesPage_amazon);
		PlayerPrefs.SetString("moreGamesPage_ios", moreGamesPage_ios);
		PlayerPrefs.SetString("moreGamesPage_slideme", moreGamesPage_slideme);
		PlayerPrefs.SetString("moreGamesPage_opera", moreGamesPage_opera);
		PlayerPrefs.SetString("moreGamesPage_samsung", moreGamesPage_samsung);
		PlayerPrefs.SetString("moreGamesPage_mobango", moreGamesPage_mobango);
		PlayerPrefs.SetString("rateGameLink_googlePlay", rateGameLink_googlePlay);
		PlayerPrefs.SetString("rateGameLink_amazon", rateGameLink_amazon);
		PlayerPrefs.SetString("rateGameLink_ios", rateGameLink_ios);
		PlayerPrefs.SetString("rateGameLink_slideme", rateGameLink_slideme);
		PlayerPrefs.SetString("rateGameLink_opera", rateGameLink_opera);
		PlayerPrefs.SetString("rateGameLink_samsung", rateGameLink_samsung);
		PlayerPrefs.SetString("rateGameLink_mobango", rateGameLink_mobango);
		// The only value stored with SetInt, so readers must fetch it with PlayerPrefs.GetInt.
		PlayerPrefs.SetInt("numberOfTimesNeededToPlayForRateGameToAppear", numberOfTimesNeededToPlayForRateGameToAppear);
	}

	public virtual void Main ()
	{
	}

}
