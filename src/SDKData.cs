/*
 * Holds SDK result fields. action, result, channelUserId, userId, token and platform match the
 * keys of the login JSON that IOSCallBack builds, and rotate defaults to "0".
 */
using System.Xml.Serialization;

public class SDKData
{
  public string action;
  public bool result;
  public string userId;
  public string token;
  public string platform;
  public string orderId;
  public string productName;
  public string channelUserId;

  public string version;

  public string ip;
  public int gold;

  public string text;

  public string ChargeID;

  public string appid;
  public string openid;
  public string pfkey;
  public string pf;
  public string paykey;
  public string type;
  public string rotate = "0";
  public string amt;
  public string billno;
  public string cpInfo;

  public string key;
  public string value;
}
