/*
 * Base class for scene commands; injection fills in the shared SceneModel and SceneSignalManager.
 */
namespace com.bribevex.Context.Game.Scene {
    public abstract class SceneBaseCommand : CommandBase {
        [Inject]
        public SceneModel Model { get; set; }

        [Inject]
        public SceneSignalManager SignalManager { get; set; }
    }
}
