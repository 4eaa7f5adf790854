/*
 * Tells apart starting as Game (0) and starting as EditorBuilder (1).
 */
namespace com.bribevex.Common
{
    public enum Entrance
    {
        Game = 0,
        EditorBuilder = 1,
    }
}
