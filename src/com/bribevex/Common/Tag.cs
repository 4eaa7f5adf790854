/*
 * Object tags, from Untagged at 0 to ColliderTrigger at 3.
 */
namespace com.bribevex.Common
{
    public enum Tag
    {
        Untagged = 0,
        MainCamera = 1,
        UIRoot = 2,
        ColliderTrigger = 3,
    }
}
