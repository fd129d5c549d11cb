/*
 * Static fields name the PlayerPrefs keys for ad counters, ad slot IDs and per-network enable
 * flags, so every caller reads and writes under the same strings.
 */
using UnityEngine;

public class SharedPreferences 
{

	//Source PlayerPrefs keys
	
	public static string currentGameAdsCounter = "currentGameAdsCounter";
	
	public static string adOneID = "adOneID";
	public static string adTwoID = "adTwoID";
	public static string adThreeID = "adThreeID";
	public static string adFourID = "adFourID";
	public static string adFiveID = "adFiveID";
	
	public static string showThreeAds = "showThreeAds";
	public static string videoAdCounter = "videoAdCounter";
	
	//AdsFlags
	
	public static string CBEnabled = "CBEnabled";
	public static string ALEnabled = "ALEnabled";
	/// <summary>
	/// The stored key is "UAEnabled", not the field name.
	/// </summary>
	public static string UVEnabled = "UAEnabled";
	public static string LBEnabled = "LBEnabled";
	public static string LBVEnabled = "LBVEnabled";
	
}
