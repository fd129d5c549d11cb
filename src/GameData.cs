/*
 *
 * It Holds all constants that are used throughout  the game
 * It found in every scene, with same variables but will alter the values in the inspector
 * according to the competition
 *
 */

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

public class GameData : MonoBehaviour 
{
	
	
	#region Properties
	
	public bool isProVersion;
	public string unityAdID = "";
	public string adMobId = "";
	public string adMobId_B = "";
	public string applovinSDKKey = "";
	public string leadBoltSDKKey = "";
	public string superSonicUserID = "YOUR_SUPERSONIC_USER_ID";
	public string superSonicAppKey = "";
	public string chartboostAppId = "";
	public string chartboostAppSignature = "";
	public Dictionary<string, int> adsToUse =new Dictionary<string, int> ()
	{
		{"CB",0},
		{"AL",0},
		{"AM",0},
		{"SA",0},
		{"UV",0},
		{"LB",0},
		{"SS",0},

	};
	
	
	//MarketPlaces URLs
	public string virtualCurrencyPack1 = "";
	public string packageURL = "";
	private static GameData instance = null;
	public string MoreGame = "";
	
	// Static singleton property
	public static GameData Instance
	{
		get 
		{
			// Instance required for the first time, we look for it
			if (instance == null)
			{
				// Searched for only on first access and cached once found. This returns null when
				// no GameData is in the scene, and the lookup repeats on the next call.
				instance = FindObjectOfType(typeof(GameData)) as GameData;	
			}
			
			// Return the instance
			return instance;
		}
	}
	#endregion Properties
	void Awake ()
	{
		Debug.Log("__________GamData start");
		// These assignments overwrite any values set in the inspector every time the object wakes.
		unityAdID = "YOUR_UNITY_ADS_GAME_ID";
		adMobId = "YOUR_ADMOB_AD_UNIT_ID";
		adMobId_B = "YOUR_ADMOB_AD_UNIT_ID_B";
		chartboostAppId = "YOUR_CHARTBOOST_APP_ID";
		chartboostAppSignature = "YOUR_CHARTBOOST_APP_SIGNATURE";
		// The fields must be set before these calls, because the Chartboost settings read them
		// here.
		ChartboostSDK.CBSettings.Instance.SetAndroidAppId(chartboostAppId);
		ChartboostSDK.CBSettings.Instance.SetAndroidAppSecret(chartboostAppSignature);
		//Change depending on the version
		if (isProVersion)
		{
			// Pro Version (Paid)
			virtualCurrencyPack1 = "1000_coinspack";
			// The paid edition clears the store link and leaves MoreGame unchanged.
			packageURL = string.Empty;
			
		}
		else
		{// Free version
			MoreGame = "https://play.google.com/store/apps/developer?id=ExampleStudio";
			packageURL = "https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME";
		}
		
		Debug.Log ("__________GamData end");
	}
	
	void SelectAdsFromCombo()
	{
	}
	
}
