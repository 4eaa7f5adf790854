/*
 * Single-bit values from 1 << 1 = 2 to 1 << 3 = 8; bit 0 is unused.
 */
namespace com.bribevex.Common
{
    public enum TankViewDataType
    {
        Invalid = 0,

        Create = 1 << 1,//创建坦克
        Destroy = 1 << 2,//销毁坦克
        YinCang = 1 << 3,//隐藏
    }
}
