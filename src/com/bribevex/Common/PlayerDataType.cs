/*
 * Flags enum whose only member is Invalid, the empty set, at 0.
 */
namespace com.bribevex.Common
{
    [System.Flags]
    public enum PlayerDataType
    {
        Invalid = 0,

    }
}
