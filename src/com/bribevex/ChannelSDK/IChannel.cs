/*
 * Numbers the distribution platforms, with Android-side and iOS platforms in separate enums. Every
 * member has an explicit integer value.
 */
using UnityEngine;
using DataPacker;
using com.bribevex.Common;

namespace com.bribevex.ChannelSDK
{
    public enum Platform
    {
        NONE = 0,

        YYB = 1,
        UC = 2,
        HuaWei = 3,
        OPPO = 4,
        MI = 5,
        MeiZu = 6,
        VIVO = 7,
        XIEHONG = 8,
        YOUCHENG = 9,
        XUANZANG = 10,
        LUOBOWAN = 11,
        QUICK = 12,
    }

    public enum IOSPlatform
    {
        
        /// <summary>
        /// IOSQUICK shares the value 12 with Platform.QUICK, so casting between the two enums by
        /// integer maps these members onto each other.
        /// </summary>
        IOSQUICK = 12,
        IOSAPPSTORE =17,
        
    }
}
