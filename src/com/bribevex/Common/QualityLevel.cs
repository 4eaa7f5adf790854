/*
 * Two quality settings, with Low as 0 and High as 1.
 */
namespace com.bribevex.Common
{
    public enum QualityLevel
    {
        Low = 0,
        High = 1,
    }
}
