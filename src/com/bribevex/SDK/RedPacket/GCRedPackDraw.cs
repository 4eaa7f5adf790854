/*
 * Response payload for a withdrawal request, extending GCBase with the result, an order id and the
 * remaining balance.
 */
using System;

namespace com.bribevex.SDK.RedPacket
{
    /// <summary>
    /// redPackDraw 回包：提现是否提交成功、订单号、余额（分）。
    /// </summary>
    [Serializable]
    public class GCRedPackDraw : GCBase
    {
        public bool success;
        public string orderId;
        public int redPackTotal;
    }
}
