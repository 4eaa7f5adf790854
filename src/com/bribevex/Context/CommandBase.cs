using strange.extensions.command.impl;

namespace com.bribevex.Context
{
    /// <summary>
    /// Base of the game's commands.
    /// </summary>
    public abstract class CommandBase : Command
    {
    }
}
