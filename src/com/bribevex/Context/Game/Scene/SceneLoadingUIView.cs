using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Scene
{
    /// <summary>
    /// 场景加载界面; nothing opens it yet (UIModel ticks its load state).
    /// </summary>
    public class SceneLoadingUIView : UIView
    {
    }
}
