namespace com.bribevex.SDK.RedPacket
{
    /// <summary>
    /// 红包流程回调，由游戏实现。
    /// </summary>
    public abstract class RedPacketListener
    {
        /// <summary>
        /// 首次拿到红包信息后调用。
        /// </summary>
        public abstract void onInitSuccess();

        /// <summary>
        /// 点击开红包时调用（可先看激励视频）。
        /// </summary>
        public abstract void onOpen();
    }
}
