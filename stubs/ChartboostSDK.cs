// Stand-in for the Chartboost ad SDK, not the SDK: it keeps and logs the app id and secret it is
// given; no ad service is contacted.
using System;

namespace ChartboostSDK
{
	public class CBSettings
	{
		public static CBSettings Instance { get; } = new CBSettings();
		public string AndroidAppId { get; private set; }
		public string AndroidAppSecret { get; private set; }

		public void SetAndroidAppId(string id)
		{
			AndroidAppId = id;
			Console.WriteLine("Chartboost Android app id: " + id);
		}

		public void SetAndroidAppSecret(string secret)
		{
			AndroidAppSecret = secret;
			Console.WriteLine("Chartboost Android app secret: " + secret);
		}
	}
}
