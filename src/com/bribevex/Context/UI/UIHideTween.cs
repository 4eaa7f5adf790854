using com.bribevex.Common;
using com.bribevex.SDK;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// UI界面消失Tween
    /// </summary>
    public class UIHideTween:TweenBase {
        
    }
}
