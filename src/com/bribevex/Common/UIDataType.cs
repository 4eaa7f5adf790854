/*
 * UI data bit flags; BattleTankView is the only flag that has a bit set, 1 << 1 = 2.
 */
namespace com.bribevex.Common
{
    public enum UIDataType
    {
        Invalid = 0,

        BattleTankView = 1 << 1,
    }
}
