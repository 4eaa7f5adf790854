/*
 * Receives JSON callbacks from the native channel SDK through the instance method OnSDKCallBack.
 * It parses each message into SDKData, stores it on the LoginModel singleton, and routes it by its
 * action string only when result is true; failed messages are only logged. Handlers update
 * AllSDKManager state (PlatformId, haveLogin, input field text), fire LoginSignalManager signals
 * for login, logout and the yyb-style login view, forward to ad and reward helpers, or change
 * screen orientation. DoReport is public and outside the callback path; it starts coroutines
 * through ChannelSDKInterfaceGlobal that report a client start and register, then log in, the
 * player.
 */
using UnityEngine;
using com.bribevex.Common;
using com.bribevex.SDK;
using LitJson;

using com.bribevex.Context.Game.Login;
using com.bribevex.Context.Game.Payment;
using com.bribevex.Context.Game.Map.Event;
using com.bribevex.Context.Game.Event;
using com.bribevex.Context.Game.Role.Player;
using com.bribevex.Context.UI;
using com.bribevex.SDK.RedPacket;
using IFix;

//负责从double封装了android层过来的负责与sdk交互回调
namespace com.bribevex.ChannelSDK
{
    /*
     * 这里是与sdk交互的callback层
     * 每个from sdk的callback格式如下：
     * JsonObject {
     *  action: 操作
     *  result: true/false
     *  其余参数
     * }
     */


    public class AllSDKCallBack : MonoBehaviour
    {
        #region 暴露给SDK回调的接口

        private void Awake() {
        }


        /// <summary>
        /// all渠道统一的回调接口
        /// </summary>
        /// <param name="result">sdk回调的json数据</param>
        public void OnSDKCallBack(string result) {
            LogManager.LogError(new object[] { "OnSDKCallBack", result });
            SDKData d = JsonUtility.FromJson<SDKData>(result);
            // Stored before result is checked, so even a failed message overwrites the previous
            // SDKData.
            Singleton<LoginModel>.Instance.SDKData = d;

            if (d.result) {
                switch (d.action) {
                    case "initsdk":
                        LogManager.LogError(new object[] { "SDK return success ： ", d.action });
                        DoInit(d.platform);
                        break;
                    case "appVersion":
                        // Only logged; version and ip are not kept anywhere except inside the
                        // SDKData stored above.
                        LogManager.LogError(new object[] { "OnSDKCallBack success ： appVersion=" + d.version + ", ip=" + d.ip });
                        break;

                    case "tuiaReward":
                        LogManager.LogError(new object[] { "TuiA return success ： tuiaReward : gold = ", d.gold });
                        // JsonUtility leaves a missing gold field at 0, which DoAddGold then
                        // ignores.
                        DoAddGold(d.gold);
                        break;

                    case "TuoKeCallback":
                        LogManager.LogError(new object[] { "TuoKe return success ： key = " + d.key + ", value = " + d.value });
                        // The key/value pair is forwarded unchanged; interpreting it is left to
                        // TuoKeADManager.
                        TuoKeADManager.callbackHandler(d.key, d.value);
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
                        LogManager.LogError(new object[] { "charge return success ： ", d.action });
                        DoCharge(d.productName, d.orderId);
                        break;
                    case "YYBPayNotification":
                        // Unlike the other actions this case logs nothing; the payment fields are
                        // passed through in the order DoYYBCharge declares them.
                        DoYYBCharge(d.cpInfo, d.openid, d.paykey, d.pfkey, d.pf, d.billno, d.type, d.appid);
                        break;

                    case "keyboard":
                        LogManager.LogError(new object[] { "keyboard return success ： ", d.text });
                        // The SDK keyboard's text is pushed into the game's input field via
                        // AllSDKManager.
                        AllSDKManager.SetInputField(d.text);
                        break;
                    case "active":
                        LogManager.LogError(new object[] { "active return success ： " });
                        // The interstitial is shown only if it is already ready, so an "active"
                        // message with no loaded ad does nothing beyond the log.
                        if (IdiomSDKManager.readyInterstitialAd())
                            IdiomSDKManager.showInterstitalAdNow();
                        break;
                    
                    case "rotate":
                        DoRotate(d);
                        break;
                    default:
                        // Unknown actions are logged and otherwise dropped, never thrown.
                        LogManager.LogError(new object[] { "Android return error : have not deal with the action : ", d.action });
                        break;
                }
            }
            else {
                string action = d.action;

                // IAP failures get their own log label; both branches include the raw JSON for
                // diagnosis.
                if (action == "IAPNotification") {
                    LogManager.LogError(new object[] { "charge return fail ： ", d.action + " : ", result });
                }
                else {
                    LogManager.LogError(new object[] { "Android return failed : " + d.action + " : ", result });
                }
            }
        }
        #endregion

        private void DoInit(string platform) {
            // For a null or empty platform neither PlatformId nor the signal changes; any
            // non-empty value dispatches LoginYYBSignal, whatever channel it maps to.
            if (platform != null && platform != "") {
                AllSDKManager.PlatformId = GetPlatformId(platform);
                Singleton<LoginSignalManager>.Instance.ViewSignalManager.LoginYYBSignal.Dispatch();
            }
        }
        private static void DoAddGold(int gold) {
            // Zero or negative amounts are not reported; gold 50 reports ("reward", "50").
            if (gold > 0) {
                AllSDKManager.RewardHudongReport("reward", gold.ToString());
            }
        }
        public static void DoReport() {
            // The two coroutines start independently, so the start report does not wait for
            // registration.
            ContextEntranceUtils.StaticStartCoroutine(ChannelSDKInterfaceGlobal.FeiDouStartClientReport());

            // Only when registration succeeds does the callback start the login report with the
            // username and password it receives; failure just logs a warning.
            ContextEntranceUtils.StaticStartCoroutine(ChannelSDKInterfaceGlobal.RegisterFeiDouBeforeLogin(RedPacketManager.playerId.ToString(), (username, password) => {
                ContextEntranceUtils.StaticStartCoroutine(ChannelSDKInterfaceGlobal.FeiDouLoginReport(username, password));
            }
            , () => { LogManager.LogWarning("register fail"); }));
        }
        public static void DoLogin(SDKData d) {
            Singleton<LoginModel>.Instance.AccountId = d.userId;
            Singleton<LoginModel>.Instance.Password = string.Empty;
            // Unlike DoInit, there is no empty check here, so a null or unknown platform sets
            // PlatformId to Platform.NONE.
            AllSDKManager.PlatformId = GetPlatformId(d.platform);
            AllSDKManager.haveLogin = true;

            // Dispatched after account, platform and haveLogin are set, so signal handlers see the
            // finished login.
            Singleton<LoginSignalManager>.Instance.CommandSignalManager.LoginEnterSignal.Dispatch(false);
        }

        private static void DoRotate(SDKData d) {
            // Only the exact string "1" selects portrait; any other value, including null or "0",
            // selects LandscapeLeft.
            if (d.rotate == "1") {
                Screen.orientation = ScreenOrientation.Portrait;
            }
            else {
                Screen.orientation = ScreenOrientation.LandscapeLeft;
            }
        }
        private static Platform GetPlatformId(string platform) {
            switch (platform) {
                case "yyb":         return Platform.YYB;
                case "uc":          return Platform.UC;
                case "huawei":      return Platform.HuaWei;
                case "oppo":        return Platform.OPPO;
                case "mi":          return Platform.MI;
                case "meizu":       return Platform.MeiZu;
                case "vivo":        return Platform.VIVO;
                case "xiehong":     return Platform.XIEHONG;
                case "youcheng":    return Platform.YOUCHENG;
                case "xuanzang":    return Platform.XUANZANG;
                case "luobo":       return Platform.LUOBOWAN;
                case "quick":       return Platform.QUICK;
                // Case-sensitive; e.g. "luobo" maps to LUOBOWAN, while "Luobo", null or any other
                // unmatched string gives NONE.
                default:            return Platform.NONE;
            }
        }
        private void DoLogout() {
            LogManager.LogWarning("DoLogout");
            Singleton<LoginSignalManager>.Instance.CommandSignalManager.ReloginSignal.Dispatch();

            // Only for the YYB channel, IsShowWaitServerResponse is also set false after the
            // relogin signal is dispatched.
            if (AllSDKManager.PlatformId == Platform.YYB) {
                Singleton<UIModel>.Instance.IsShowWaitServerResponse = false;
            }
        }
        private void DoCharge(string productName, string orderId) {
        }
        private void DoYYBCharge(string cpInfo, string openID, string paykey, string pFkey, string pf, string billno, string type, string appID) {
        }
    }
}
