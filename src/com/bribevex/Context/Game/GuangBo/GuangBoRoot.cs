/*
 * Awake creates the GuangBo context with this behaviour as its view.
 */
namespace com.bribevex.Context.Game.GuangBo
{
    public class GuangBoRoot : ContextRoot<GuangBoRoot, GuangBoContext>
    {
        private void Awake()
        {
            Context = new GuangBoContext(this);
        }
    }
}
