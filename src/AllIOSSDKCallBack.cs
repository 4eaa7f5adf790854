/*
 * Receives JSON callbacks from the native iOS SDK through the static OnSDKCallBack, parses each
 * into SDKData, stores it on the LoginModel singleton and branches on the action string. A
 * successful init records the platform on AllIOSSDKManager. A successful login copies the user id
 * into LoginModel, marks AllIOSSDKManager as logged in and fires the login-enter signal, while
 * logout fires the relogin signal. Failed callbacks and other actions are only logged.
 */
using UnityEngine;
using com.bribevex.Common;
using com.bribevex.ChannelSDK;
using com.bribevex.Context.Game.Login;
using IFix;

public class AllIOSSDKCallBack : MonoBehaviour
{
    #region 暴露给SDK回调的接口

    /// <summary>
	/// all渠道统一的回调接口
	/// </summary>
	/// <param name="result">sdk回调的json数据</param>
	public static void OnSDKCallBack(string result) {
        LogManager.LogError(new object[] { "OnIOSSDKCallBack", result });

        SDKData d = JsonUtility.FromJson<SDKData>(result);
        // The parsed data is stored before result is checked, so a failed callback also replaces
        // the previous SDKData.
        Singleton<LoginModel>.Instance.SDKData = d;

        if (d.result) {
            switch (d.action) {
                case "init":
                    LogManager.LogError(new object[] { "SDK return success ： ", d.action });
                    DoInit(d.platform);
                    break;
                case "login":
                    LogManager.LogError(new object[] { "login return success ： ", d.action });
                    DoLogin(d);
                    break;
                case "logout":
                    LogManager.LogError(new object[] { "logout return success ： ", d.action });
                    DoLogout();
                    break;
                case "IAPNotification":
                    LogManager.LogError(new object[] { "IAPNotification return success ： ", d.action });
                    break;
                default:
                    LogManager.LogError(new object[] { "ios return error : have not deal with the action : ", d.action });
                    break;
            }
        }
		else {
            string action = d.action;

            if (action == "IAPNotification") {
                LogManager.LogError(new object[] { "IAPNotification return fail ： ", d.action + " : ", result });
            }
            else {
                LogManager.LogError(new object[] { "ios return failed : " + d.action + " : ", result });
            }
        }
    }
    #endregion

    private static void DoInit(string platform) {
        // A null or empty platform leaves the current PlatformId unchanged instead of falling back
        // to the IOSAPPSTORE default.
        if (platform != null && platform != "") {
            AllIOSSDKManager.PlatformId = GetPlatformId(platform);
        }
    }
    public static void DoLogin(SDKData d) {
        Singleton<LoginModel>.Instance.AccountId = d.userId;
        // Password is emptied so no earlier password stays paired with the user id from the SDK.
        Singleton<LoginModel>.Instance.Password = string.Empty;
        AllIOSSDKManager.PlatformId = GetPlatformId(d.platform);
        AllIOSSDKManager.haveLogin = true;
        // Dispatched last, after account, platform and haveLogin are set, so handlers of the
        // signal see the completed login state.
        Singleton<LoginSignalManager>.Instance.CommandSignalManager.LoginEnterSignal.Dispatch(false);
    }
    private static IOSPlatform GetPlatformId(string platform) {
        switch (platform) {
            case "appstore":    return IOSPlatform.IOSAPPSTORE;
            case "quick":       return IOSPlatform.IOSQUICK;
            // Matching is case-sensitive and anything unmatched, including null, maps here:
            // "quick" gives IOSQUICK but "Quick" gives IOSAPPSTORE.
            default:            return IOSPlatform.IOSAPPSTORE;
        }
    }

    private static void DoLogout() {
        LogManager.LogWarning("DoLogout");
        Singleton<LoginSignalManager>.Instance.CommandSignalManager.ReloginSignal.Dispatch();
    }
}
