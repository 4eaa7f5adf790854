/*
 * Connects the iOS SDK to the game. OnSDKCallBack passes raw result strings on to
 * AllIOSSDKCallBack, and loginVerify checks a login with the game's server before sending the
 * outcome through that same method as JSON. paramBuilder turns the request fields into an escaped
 * query string that is appended to _loginVerifyURL. The other instance methods handle exit, pause
 * and resume by opening the exit confirmation box or setting Time.timeScale.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using UnityEngine;
using com.bribevex.Common;
using com.bribevex;
using static com.bribevex.Common.ConfigManager;
using com.bribevex.SDK;
using com.bribevex.Context.SSS;
using com.bribevex.Context.UI;
using com.bribevex.ChannelSDK;


public class IOSCallBack : MonoBehaviour
{
  private const string server = "https://login.supertank.example:61821/supertank/";

  public void OnSDKCallBack(string result)
  {
    AllIOSSDKCallBack.OnSDKCallBack(result);
  }

  public static void OnLogin()
  {
    if (AllIOSSDKManager.IsInit == true)
    {
    }
  }

  /// <summary>
  /// 登录后，向自己服务器提交校验。
  /// </summary>
  private void loginVerify(string code, string token, string uid)
  {
    // userid 为第三方用户uid
    // platform为渠道标识
    // token 用guest 账号是没有token的，代表渠道的token
    string param = "";
    // The timestamp comes from SystemTimeManager.ServerTime rather than from the device clock.
    long time = ManagerMediator.SystemTimeManager.ServerTime;
    Dictionary<string, string> dic = new Dictionary<string, string>();
    dic.Add("platform", "quicksdk");
    dic.Add("token", token);
    dic.Add("pid", code);
    dic.Add("f", ConfigManager.AppInfoConfig.GetAppFValue());
    dic.Add("timestamp", time.ToString());
    dic.Add("gameid", ManagerMediator.ConfigManager.ChannelConfig.FeiDouThirdRegGameId.ToString());
    dic.Add("uid", uid);
    dic.Add("channel_code", "");
    param = paramBuilder(dic);
    LogManager.LogWarning("sdkloginVerify,uid", uid);
    try
    {
      string responseText = "";
      string url = _loginVerifyURL + param;
      LogManager.LogWarning("php sdk", "loginVerify:" + _loginVerifyURL);

      // The GET runs synchronously and blocks the calling thread until the response is read.
      // Network errors and HTTP error statuses throw and end up in the catch below.
      HttpWebRequest wb = (HttpWebRequest)WebRequest.Create(url);
      wb.Method = "GET";
      wb.ContentType = "text/html;charset=UTF-8";
      using (var response = (HttpWebResponse)wb.GetResponse())
      using (var stream = response.GetResponseStream())
      using (StreamReader reader = new StreamReader(stream, System.Text.Encoding.GetEncoding("utf-8")))
      {
        responseText = reader.ReadToEnd();
      }
      // The reply is read as colon-separated fields. Field 0 is the status, and on "ok" fields 2,
      // 3 and 4 become channelUserId, userId and token, so "ok:x:a:b:c" yields a, b and c. A reply
      // with fewer fields throws and is only logged.
      string[] verifyLogin_split = responseText.Split(':');
      LogManager.LogWarning("sdkloginVerify,status", verifyLogin_split[0]);
      if (verifyLogin_split[0].Equals("ok"))
      {
        // Builds the login JSON shape and passes it to OnSDKCallBack, so a verified login follows
        // the normal SDK callback path. Any status other than "ok" produces no callback.
        string resultContext = "{\"result\":true,\"action\":\"login\", \"channelUserId\":\"" + verifyLogin_split[2] +
                               "\", \"userId\":\"" +
                               verifyLogin_split[3] + "\", \"token\":\"" + verifyLogin_split[4] + "\", \"platform\":\"" +
                               "quick" + "\"}";
        OnSDKCallBack(resultContext);
      }
    }
    catch (Exception ex1)
    {
      LogManager.LogError("login error", ex1);
    }
  }

  /// <summary>
  /// Escapes each key and value with Uri.EscapeDataString, treats null values as empty, and joins
  /// them as ?k=v&amp;k=v. For example, {"uid":"a b"} gives "?uid=a%20b", and an empty dictionary
  /// gives an empty string because the trailing cut removes the lone "?".
  /// </summary>
  string paramBuilder(Dictionary<string, string> dic)
  {
    string str = "?";
    foreach (var key in dic.Keys)
    {
      string value = Uri.EscapeDataString(dic[key] ?? "");
      str += Uri.EscapeDataString(key) + "=" + value + "&";
    }

    //除去最后的"&"
    str = str.Substring(0, (str.Length - 1));
    LogManager.Log("param ", string.Join(",", new List<string>(dic.Keys).ToArray()));
    return str;
  }

  private string _loginVerifyURL = server + "/login";

  public static void OnLogout()
  {
  }

  public static void OnIAP(string orderID, string productName, string zoneId, string roleId, string productPrice,
    string CallBackInfo, string productId = "0", string roleName = "0", string roleLevel = "0",
    string coinBalance = "0", string userVipLevel = "0",
    string userGang = "0", string zoneName = "", string count = "", string roleCreateTime = "0")
  {
  
  }



  public static void UpdateRole(string roleId = "0", string roleName = "0", string roleLevel = "0", string zoneId = "0",
    string zoneName = "0",
    string userGang = "", string userBalances = "0", string userVipLevel = "0", string roleCreateTime = "0",
    string userGangId = "", string rolePower = "")
  {
    
  }

  public static void OnCreatRole(string roleId = "0", string roleName = "0", string roleLevel = "0", string zoneId = "0",
    string zoneName = "0",
    string userGang = "", string userBalances = "0", string userVipLevel = "0", string roleCreateTime = "0",
    string userGangId = "", string rolePower = "")
  {
    
  }

  public static void OnEnterGame(string roleId = "0", string roleName = "0", string roleLevel = "0",
    string zoneId = "0", string zoneName = "0",
    string userGang = "", string userBalances = "0", string userVipLevel = "0", string roleCreateTime = "0",
    string userGangId = "", string rolePower = "")
  {
   
  }

  /// <summary>
  /// Takes the texts from the ExitTishi row of the message box table. Confirming quits the
  /// application, and cancelling has no action attached.
  /// </summary>
  public void onExit()
  {
    MessageBoxDictType msgType = MessageBoxDictType.ExitTishi;
    TableTemplateMessageBox data = ManagerMediator.DataManager.GetTableData<TableTemplateMessageBox>((int) msgType);
    Singleton<UISignalManager>.Instance.OpenMessageBoxSignal.Dispatch(
      new OpenMessageBoxCommand.CommandParam(msgType, () => { Application.Quit(); }, null, data.Title, data.Content1,
        data.WarningContent, data.ConfirmText, data.CancelText,
        0, true));
  }

  public void onPauseGame()
  {
    // Scaled time stops here, but both timer managers measure with Time.realtimeSinceStartup, so
    // their timers keep running while the game is paused.
    Time.timeScale = 0;
  }

  public void onResumeGame()
  {
    Time.timeScale = 1;
  }

  private static string PRODUCT_CODE = "YOUR_PRODUCT_CODE";
}
