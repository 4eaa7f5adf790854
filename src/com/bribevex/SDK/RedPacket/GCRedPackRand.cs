/*
 * Response payload that tells whether a red packet was rolled.
 */
using System;

namespace com.bribevex.SDK.RedPacket
{
    /// <summary>
    /// redPackRand 回包：是否随机到红包。
    /// </summary>
    [Serializable]
    public class GCRedPackRand : GCBase
    {
        public bool redPackExist;
    }
}
