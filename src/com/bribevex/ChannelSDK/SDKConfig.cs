/*
 * Picks the ad-network identifiers for the running app from its package name, which is read from
 * native code, and writes them into the static fields of TopOnADManager, where the ad code reads
 * them. InitID has to run before anything reads those fields; until it runs, they hold whatever
 * they held before. GetRedPackageName reads the same package name and maps it to a second name: it
 * rewrites one package and passes every other one through unchanged. Both methods read the package
 * name again on each call and keep nothing between calls.
 */
namespace com.bribevex.ChannelSDK
{
	/// <summary>
	/// Holds no state of its own. InitID writes only to TopOnADManager, and GetRedPackageName
	/// writes nothing at all.
	/// </summary>
	public class SDKConfig
	{
	
		/// <summary>
		/// Every matching case sets the same six fields: app ID, app key and four placements. A
		/// later call for a different package therefore overwrites all six. A package name that
		/// matches none of the sixteen cases leaves every field as it was and raises no error, so
		/// only the log line at the end shows which app ID is in effect.
		/// </summary>
		public static void InitID()
		{
			// The switch compares exact, case-sensitive strings with no default branch. A suffixed
			// variant such as cn.word.idiom.dy needs its own case and never falls back to
			// cn.word.idiom. A null name matches no case and changes nothing.
			string gameName = nativecode.NativeCodeGlobalInterface.GetPackageName();

			switch(gameName)
			{

				// Package names that differ only in a suffix such as .dy, .ios or .ks count as
				// separate apps here, and each gets its own app ID and placements. Only the app
				// key holds the same value in every case.
				case "cn.word.idiom":
					TopOnADManager.mApp_ID = "TOPON_APP_ID_01";
					TopOnADManager.mApp_KEY = "TOPON_APP_KEY";
					TopOnADManager.mPlacementId_rewardvideo_all = "TOPON_REWARDVIDEO_PLACEMENT_01";
					TopOnADManager.mPlacementId_native_banner_all = "TOPON_NATIVE_BANNER_PLACEMENT_01";
					TopOnADManager.mPlacementId_interstitial_all = "TOPON_INTERSTITIAL_PLACEMENT_01";
					TopOnADManager.mPlacementId_native_all = "TOPON_NATIVE_PLACEMENT_01";
					break;

				case "cn.word.idiom.dy":
					TopOnADManager.mApp_ID = "TOPON_APP_ID_02";
					TopOnADManager.mApp_KEY = "TOPON_APP_KEY";
					TopOnADManager.mPlacementId_rewardvideo_all = "TOPON_REWARDVIDEO_PLACEMENT_02";
					TopOnADManager.mPlacementId_native_banner_all = "TOPON_NATIVE_BANNER_PLACEMENT_02";
					TopOnADManager.mPlacementId_interstitial_all = "TOPON_INTERSTITIAL_PLACEMENT_02";
					TopOnADManager.mPlacementId_native_all = "TOPON_NATIVE_PLACEMENT_02";
					break;

				case "cn.word.idiom.ios":
					TopOnADManager.mApp_ID = "TOPON_APP_ID_03";
					TopOnADManager.mApp_KEY = "TOPON_APP_KEY";
					TopOnADManager.mPlacementId_rewardvideo_all = "TOPON_REWARDVIDEO_PLACEMENT_03";
					TopOnADManager.mPlacementId_native_banner_all = "TOPON_NATIVE_BANNER_PLACEMENT_03";
					TopOnADManager.mPlacementId_interstitial_all = "TOPON_INTERSTITIAL_PLACEMENT_03";
					TopOnADManager.mPlacementId_native_all = "TOPON_NATIVE_PLACEMENT_03";
					break;

				case "cn.sky.idlegarden":
					TopOnADManager.mApp_ID = "TOPON_APP_ID_04";
					TopOnADManager.mApp_KEY = "TOPON_APP_KEY";
					TopOnADManager.mPlacementId_rewardvideo_all = "TOPON_REWARDVIDEO_PLACEMENT_04";
					TopOnADManager.mPlacementId_native_banner_all = "TOPON_NATIVE_BANNER_PLACEMENT_04";
					TopOnADManager.mPlacementId_interstitial_all = "TOPON_INTERSTITIAL_PLACEMENT_04";
					TopOnADManager.mPlacementId_native_all = "TOPON_NATIVE_PLACEMENT_04";
					break;

				case "com.kx.dian.and":
					TopOnADManager.mApp_ID = "TOPON_APP_ID_05";
					TopOnADManager.mApp_KEY = "TOPON_APP_KEY";
					TopOnADManager.mPlacementId_rewardvideo_all = "TOPON_REWARDVIDEO_PLACEMENT_05";
					TopOnADManager.mPlacementId_native_banner_all = "TOPON_NATIVE_BANNER_PLACEMENT_05";
					TopOnADManager.mPlacementId_interstitial_all = "TOPON_INTERSTITIAL_PLACEMENT_05";
					TopOnADManager.mPlacementId_native_all = "TOPON_NATIVE_PLACEMENT_05";
					break;

				case "com.new.idiom":
					TopOnADManager.mApp_ID = "TOPON_APP_ID_06";
					TopOnADManager.mApp_KEY = "TOPON_APP_KEY";
					TopOnADManager.mPlacementId_rewardvideo_all = "TOPON_REWARDVIDEO_PLACEMENT_06";
					TopOnADManager.mPlacementId_native_banner_all = "TOPON_NATIVE_BANNER_PLACEMENT_06";
					TopOnADManager.mPlacementId_interstitial_all = "TOPON_INTERSTITIAL_PLACEMENT_06";
					TopOnADManager.mPlacementId_native_all = "TOPON_NATIVE_PLACEMENT_06";
					break;

				case "cn.word.question":
					TopOnADManager.mApp_ID = "TOPON_APP_ID_07";
					TopOnADManager.mApp_KEY = "TOPON_APP_KEY";
					TopOnADManager.mPlacementId_rewardvideo_all = "TOPON_REWARDVIDEO_PLACEMENT_07";
					TopOnADManager.mPlacementId_native_banner_all = "TOPON_NATIVE_BANNER_PLACEMENT_07";
					TopOnADManager.mPlacementId_interstitial_all = "TOPON_INTERSTITIAL_PLACEMENT_07";
					TopOnADManager.mPlacementId_native_all = "TOPON_NATIVE_PLACEMENT_07";
					break;

				case "com.kx.ball2048":
					TopOnADManager.mApp_ID = "TOPON_APP_ID_08";
					TopOnADManager.mApp_KEY = "TOPON_APP_KEY";
					TopOnADManager.mPlacementId_rewardvideo_all = "TOPON_REWARDVIDEO_PLACEMENT_08";
					TopOnADManager.mPlacementId_native_banner_all = "TOPON_NATIVE_BANNER_PLACEMENT_08";
					TopOnADManager.mPlacementId_interstitial_all = "TOPON_INTERSTITIAL_PLACEMENT_08";
					TopOnADManager.mPlacementId_native_all = "TOPON_NATIVE_PLACEMENT_08";
					break;

				case "com.kx.ball2048.ios":
					TopOnADManager.mApp_ID = "TOPON_APP_ID_09";
					TopOnADManager.mApp_KEY = "TOPON_APP_KEY";
					TopOnADManager.mPlacementId_rewardvideo_all = "TOPON_REWARDVIDEO_PLACEMENT_09";
					TopOnADManager.mPlacementId_native_banner_all = "TOPON_NATIVE_BANNER_PLACEMENT_09";
					TopOnADManager.mPlacementId_interstitial_all = "TOPON_INTERSTITIAL_PLACEMENT_09";
					TopOnADManager.mPlacementId_native_all = "TOPON_NATIVE_PLACEMENT_09";
					break;


				case "com.kx.ball2048.dy":
					TopOnADManager.mApp_ID = "TOPON_APP_ID_10";
					TopOnADManager.mApp_KEY = "TOPON_APP_KEY";
					TopOnADManager.mPlacementId_rewardvideo_all = "TOPON_REWARDVIDEO_PLACEMENT_10";
					TopOnADManager.mPlacementId_native_banner_all = "TOPON_NATIVE_BANNER_PLACEMENT_10";
					TopOnADManager.mPlacementId_interstitial_all = "TOPON_INTERSTITIAL_PLACEMENT_10";
					TopOnADManager.mPlacementId_native_all = "TOPON_NATIVE_PLACEMENT_10";
					break;

				case "com.kx.ball2048.ks":
					TopOnADManager.mApp_ID = "TOPON_APP_ID_11";
					TopOnADManager.mApp_KEY = "TOPON_APP_KEY";
					TopOnADManager.mPlacementId_rewardvideo_all = "TOPON_REWARDVIDEO_PLACEMENT_11";
					TopOnADManager.mPlacementId_native_banner_all = "TOPON_NATIVE_BANNER_PLACEMENT_11";
					TopOnADManager.mPlacementId_interstitial_all = "TOPON_INTERSTITIAL_PLACEMENT_11";
					TopOnADManager.mPlacementId_native_all = "TOPON_NATIVE_PLACEMENT_11";
					break;

				case "com.kx.square2048":
					TopOnADManager.mApp_ID = "TOPON_APP_ID_12";
					TopOnADManager.mApp_KEY = "TOPON_APP_KEY";
					TopOnADManager.mPlacementId_rewardvideo_all = "TOPON_REWARDVIDEO_PLACEMENT_12";
					TopOnADManager.mPlacementId_native_banner_all = "TOPON_NATIVE_BANNER_PLACEMENT_12";
					TopOnADManager.mPlacementId_interstitial_all = "TOPON_INTERSTITIAL_PLACEMENT_12";
					TopOnADManager.mPlacementId_native_all = "TOPON_NATIVE_PLACEMENT_12";
					break;

				// This case and the next two assign the banner placement before the reward-video
				// placement. The assignments are independent of each other, so their order has no
				// effect on the result.
				case "com.kx.square2048.ks":
					TopOnADManager.mApp_ID = "TOPON_APP_ID_13";
					TopOnADManager.mApp_KEY = "TOPON_APP_KEY";
					TopOnADManager.mPlacementId_native_banner_all = "TOPON_NATIVE_BANNER_PLACEMENT_13";
					TopOnADManager.mPlacementId_rewardvideo_all = "TOPON_REWARDVIDEO_PLACEMENT_13";
					TopOnADManager.mPlacementId_interstitial_all = "TOPON_INTERSTITIAL_PLACEMENT_13";
					TopOnADManager.mPlacementId_native_all = "TOPON_NATIVE_PLACEMENT_13";
					break;

				case "com.kx.square2048.kszn":
					TopOnADManager.mApp_ID = "TOPON_APP_ID_14";
					TopOnADManager.mApp_KEY = "TOPON_APP_KEY";
					TopOnADManager.mPlacementId_native_banner_all = "TOPON_NATIVE_BANNER_PLACEMENT_14";
					TopOnADManager.mPlacementId_rewardvideo_all = "TOPON_REWARDVIDEO_PLACEMENT_14";
					TopOnADManager.mPlacementId_interstitial_all = "TOPON_INTERSTITIAL_PLACEMENT_14";
					TopOnADManager.mPlacementId_native_all = "TOPON_NATIVE_PLACEMENT_14";
					break;

				case "com.kx.square2048.ylh":
					TopOnADManager.mApp_ID = "TOPON_APP_ID_15";
					TopOnADManager.mApp_KEY = "TOPON_APP_KEY";
					TopOnADManager.mPlacementId_native_banner_all = "TOPON_NATIVE_BANNER_PLACEMENT_15";
					TopOnADManager.mPlacementId_rewardvideo_all = "TOPON_REWARDVIDEO_PLACEMENT_15";
					TopOnADManager.mPlacementId_interstitial_all = "TOPON_INTERSTITIAL_PLACEMENT_15";
					TopOnADManager.mPlacementId_native_all = "TOPON_NATIVE_PLACEMENT_15";
					break;

				case "com.kx.ball3d":
					TopOnADManager.mApp_ID = "TOPON_APP_ID_16";
					TopOnADManager.mApp_KEY = "TOPON_APP_KEY";
					TopOnADManager.mPlacementId_rewardvideo_all = "TOPON_REWARDVIDEO_PLACEMENT_16";
					TopOnADManager.mPlacementId_native_banner_all = "TOPON_NATIVE_BANNER_PLACEMENT_16";
					TopOnADManager.mPlacementId_interstitial_all = "TOPON_INTERSTITIAL_PLACEMENT_16";
					TopOnADManager.mPlacementId_native_all = "TOPON_NATIVE_PLACEMENT_16";
					break;

			}

			// Runs on every call, whether a case matched or not. For an unmatched package it
			// prints the app ID left over from earlier, and a null package name prints as empty
			// text in the concatenation.
			Common.LogManager.LogWarning("IdiomSDKManager.InitID:packageName=" + gameName + ",TopOnADManager.mApp_ID=" + TopOnADManager.mApp_ID);
		}	


		/// <summary>
		/// Returns a name derived from the installed package. For example, cn.word.idiom.dy becomes
		/// cn.word.idiom.dy30. Every other package, cn.word.idiom included, comes back exactly as
		/// native code reported it.
		/// </summary>
		public static string GetRedPackageName()
		{
			string gameName = nativecode.NativeCodeGlobalInterface.GetPackageName();

			// This is an exact string comparison, so only this one package name gets a different
			// result; longer names that start with it pass through unchanged.
			if(gameName=="cn.word.idiom.dy")
			{
				return "cn.word.idiom.dy30";
			}

			if(gameName=="cn.word.idiom")
			{
				return  "cn.word.idiom";
			}
			

			// Any package that neither check above matched reaches this line and is returned as
			// read, with no mapping applied, so callers get the raw package name for every app not
			// listed above.
			return gameName;
		}

	}
}
