/*
 * Defines the channel enum for broadcast notices, with All, Main and Default fixed at 0, 1 and 2.
 */
namespace com.bribevex.Context.Game.GuangBo
{
    public static class GuangBoDefine
    {
        /// <summary>
        /// 广播频道；表格里按名字填写
        /// </summary>
        public enum GuangBoChannelType
        {
            All = 0,
            Main = 1,
            Default = 2,
        }
    }
}
