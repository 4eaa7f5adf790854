using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;

namespace com.bribevex.Context.Game.GuangBo
{
    /// <summary>
    /// Runs once when the context starts: the banner column, found by UIStartCommand (the UI
    /// context starts first), starts listening to GuangBoColumnSignal.
    /// </summary>
    public class GuangBoStartCommand : CommandBase
    {
        public override void Execute()
        {
            GameObjectHelper.TouchComponent<GuangBoColumnView>(Singleton<UIModel>.Instance.GuangBoColumn).Init();
        }
    }
}
