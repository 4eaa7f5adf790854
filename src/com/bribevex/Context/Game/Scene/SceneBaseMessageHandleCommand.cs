/*
 * Scene command base that also receives an injected, untyped message payload.
 */
namespace com.bribevex.Context.Game.Scene {
    public abstract class SceneBaseMessageHandleCommand : SceneBaseCommand, IMessageHandleCommand {
        [Inject]
        public object MessageContent { get; set; }
    }
}
