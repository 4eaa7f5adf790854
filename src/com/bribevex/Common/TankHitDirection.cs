namespace com.bribevex.Common
{
    /// <summary>
    /// Count is 3, the number of valid directions. It is usable as an array length, with Invalid =
    /// -1 outside that range.
    /// </summary>
    public enum TankHitDirection
    {
        Invalid = -1,           //无效
        Forward = 0,            //正面
        Side = 1,               //侧面
        Backward = 2,           //背面
        Count,                  //方向数量
    }
}
