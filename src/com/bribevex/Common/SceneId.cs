/*
 * Scene identifiers that start at 1, with no member for 0.
 */
namespace com.bribevex.Common
{
    public enum SceneId
    {
        SceneLoader = 1,
        Login = 2,
        Hall = 3,
    }
}
