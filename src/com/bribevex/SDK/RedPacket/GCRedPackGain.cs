/*
 * Response payload for opening a red packet, with its amount and the new balance.
 */
using System;

namespace com.bribevex.SDK.RedPacket
{
    /// <summary>
    /// redPackGain 回包：本次金额与余额（分）。
    /// </summary>
    [Serializable]
    public class GCRedPackGain : GCBase
    {
        public bool redPackExist;
        public int amount;
        public int redPackTotal;
    }
}
