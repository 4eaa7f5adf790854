/*
 * Holds the channel ID and the parameters passed to a third-party user SDK at registration.
 */
using System;

namespace com.bribevex.Common
{
    [Serializable]
    public class ChannelConfig : JsonData
    {
        public int ChannelID;

        //飞斗第三方用户SDK传递参数 f;       
        public string FeiDouThirdRegF;
        public int FeiDouThirdRegGameId;
        public int FeiDouThirdRegServerId;
        public string FeiDouThirdRegKey;
    }
}
