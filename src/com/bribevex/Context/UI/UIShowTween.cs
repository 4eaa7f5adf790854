using com.bribevex.Common;
using com.bribevex.SDK;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// UI界面出现Tween
    /// </summary>
    public class UIShowTween:TweenBase
    {
    }
}
