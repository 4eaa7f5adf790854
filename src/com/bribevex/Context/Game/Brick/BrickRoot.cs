/*
 * Unity component that builds the brick context in Awake, passing itself as the context's view.
 */
using com.bribevex.Common;
using com.bribevex.Context.Game;
namespace com.bribevex.Context.Game.Brick
{
    public class BrickRoot : ContextRoot<BrickRoot, BrickContext>
    {
        private void Awake()
        {
            Context = new BrickContext(this);
        }
    }
}
