/*
 * DispatchMessage only logs a warning that carries msg.Type, whatever the type, and passes nothing
 * on.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Message
{
    /// <summary>
    /// 红包以外的服务器回包分发；目前没有其他回包类型，只记日志。
    /// </summary>
    public class MessageManager : Singleton<MessageManager>
    {
        public void DispatchMessage(SDK.Http.Message msg)
        {
            LogManager.LogWarning("未处理的服务器消息:", msg.Type);
        }
    }
}
