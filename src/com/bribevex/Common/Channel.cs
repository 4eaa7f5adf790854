/*
 * Identifies channels by explicit integer; IOSDefault at 10000 sits well apart from the values 1
 * to 8.
 */
namespace com.bribevex.Common
{
    public enum Channel
    {
        Default = 1,
        UC = 2,
        TAP = 3,
        YiJie4399 = 4,//4399易接渠道
        DefaultB = 5,//外网环境

        YiJie360 = 6,//易接-360渠道
        YiJie_JinLi = 7,//易接-金立
        YiJie_Dl = 8,//GM

        IOSDefault = 10000,


    }
}
