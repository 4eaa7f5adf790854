/*
 * Base class for UI commands; injection supplies the shared UIModel and UISignalManager, which
 * every subclass reads and dispatches through.
 */
namespace com.bribevex.Context.UI
{
    /// <summary>
    /// UI命令的超类；注入UI的model和signal
    /// </summary>
    public abstract class UIBaseCommand : CommandBase
    {
        [Inject]
        public UIModel Model { get; set; }

        [Inject]
        public UISignalManager SignalManager { get; set; }
    }
}
