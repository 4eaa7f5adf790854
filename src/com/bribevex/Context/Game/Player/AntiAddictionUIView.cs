using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Player
{
    /// <summary>
    /// 防沉迷界面; nothing opens it yet.
    /// </summary>
    public class AntiAddictionUIView : UIView
    {
    }
}
