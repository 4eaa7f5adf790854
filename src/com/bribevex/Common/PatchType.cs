/*
 * Patch scope: everything as 0, or only resources, code or data as 1 to 3.
 */
namespace com.bribevex.Common
{
    public enum PatchType
    {
        All = 0,
        OnlyResource,
        OnlyCode,
        OnlyData,
    }
}
