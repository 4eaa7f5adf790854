/*
 * Response payload describing the latest withdrawal, with a flag that tells whether any record
 * exists.
 */
using System;

namespace com.bribevex.SDK.RedPacket
{
    /// <summary>
    /// redPackDrawRecord 回包：最近一次提现记录（createTime 毫秒，amount 分）。
    /// </summary>
    [Serializable]
    public class GCRedPackDrawRecord : GCBase
    {
        public bool recordExist;
        public long createTime;
        public int amount;
        public string orderId;
        public bool completed;
    }
}
