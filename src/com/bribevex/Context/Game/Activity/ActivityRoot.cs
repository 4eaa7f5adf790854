/*
 * Awake creates the activity context with this behaviour as its view.
 */
namespace com.bribevex.Context.Game.Activity
{
    public class ActivityRoot : ContextRoot<ActivityRoot, ActivityContext>
    {
        private void Awake()
        {
            Context = new ActivityContext(this);
        }
    }
}
