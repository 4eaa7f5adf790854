using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Login
{
    /// <summary>
    /// 登录界面; nothing opens it yet (MessageBoxConnectionUIView checks for it).
    /// </summary>
    public class LoginUIView : UIView
    {
    }
}
