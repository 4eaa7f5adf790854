/*
 * Wires up the broadcast-notice context. MapBindings passes the shared GuangBoSignalManager and
 * GuangBoModel singletons to the base context and names GuangBoStartCommand as its start command.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.GuangBo
{
    /// <summary>
    /// 公告context
    /// </summary>
    public class GuangBoContext : SignalMVCSContext<GuangBoStartSignal>
    {
        public GuangBoContext(UnityEngine.MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            MapBindings<GuangBoSignalManager, GuangBoModel, GuangBoStartCommand>(Singleton<GuangBoSignalManager>.Instance, Singleton<GuangBoModel>.Instance);
        }
    }
}
