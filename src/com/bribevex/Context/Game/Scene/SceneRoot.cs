/*
 * Awake creates the scene context with this behaviour as its view.
 */
namespace com.bribevex.Context.Game.Scene
{
    public class SceneRoot : ContextRoot<SceneRoot, SceneContext>
    {
        private void Awake()
        {
            Context = new SceneContext(this);
        }
    }
}
