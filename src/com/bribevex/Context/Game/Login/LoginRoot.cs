/*
 * Awake creates the login context with this behaviour as its view.
 */
namespace com.bribevex.Context.Game.Login
{
    public class LoginRoot : ContextRoot<LoginRoot, LoginContext>
    {
        private void Awake()
        {
            Context = new LoginContext(this);
        }
    }
}
