/*
 * Response payload for the red packet status query, extending GCBase.
 */
using System;

namespace com.bribevex.SDK.RedPacket
{
    /// <summary>
    /// redPackInfo 回包：是否有待开红包、余额（分）、玩家 id。
    /// </summary>
    [Serializable]
    public class GCRedPackInfo : GCBase
    {
        public bool redPackExist;
        public int redPackTotal;
        public string id;
    }
}
