using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Player
{
    /// <summary>
    /// 隐私协议界面; nothing opens it yet.
    /// </summary>
    public class PrivateAgreementUIView : UIView
    {
    }
}
