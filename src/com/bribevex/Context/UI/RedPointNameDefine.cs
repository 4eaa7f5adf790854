/*
 * Holds the red point name enum, which declares no members.
 */
namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 红点名定义；UIRedPointManager按枚举值(int)作红点Id
    /// </summary>
    public static class RedPointNameDefine
    {
        public enum RedPointNameType
        {
        }
    }
}
