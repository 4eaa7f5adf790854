/*
 * Context tags, with SceneMask as the only member, at 0.
 */
namespace com.bribevex.Context
{
    public enum ContextTag
    {
        SceneMask = 0,
    }
}
