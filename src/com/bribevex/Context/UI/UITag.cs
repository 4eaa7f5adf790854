/*
 * UI tags, with UIMask as the only member, at 0.
 */
namespace com.bribevex.Context.UI
{
    public enum UITag
    {
        UIMask = 0,
    }
}
