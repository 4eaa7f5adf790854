using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Player
{
    /// <summary>
    /// 实名认证界面; nothing opens it yet.
    /// </summary>
    public class RealNameAuthenticationUIView : UIView
    {
    }
}
