/*
 * Wires up the scene context. MapBindings passes the shared SceneSignalManager and SceneModel
 * singletons to the base context and names SceneStartCommand as its start command.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Scene
{
    /// <summary>
    /// 场景context
    /// </summary>
    public class SceneContext : SignalMVCSContext<SceneStartSignal>
    {
        public SceneContext(UnityEngine.MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            MapBindings<SceneSignalManager, SceneModel, SceneStartCommand>(Singleton<SceneSignalManager>.Instance, Singleton<SceneModel>.Instance);
        }
    }
}
