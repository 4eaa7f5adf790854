/*
 * Scene categories numbered differently from SceneId; for example, Login is 1 here but 2 there.
 */
namespace com.bribevex.Common
{
    public enum SceneType
    {
        Game = 0,
        Login = 1,
        SceneLoader = 2,
        Hall = 3,
        Combat = 4,
    }
}
