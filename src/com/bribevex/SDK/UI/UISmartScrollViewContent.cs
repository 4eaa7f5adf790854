/*
 * Appends more items after the existing ones, and their data indexes continue from the current
 * count.
 */
namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 可以在末尾追加元素的滚动列表内容
    /// </summary>
    public class UISmartScrollViewContent : UIScrollViewContent
    {
        public void AddElements(int addDataCount)
        {
            CreateElements(addDataCount);
        }
    }
}
