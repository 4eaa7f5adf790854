/*
 * Wires up the player context. MapBindings passes the shared PlayerSignalManager and PlayerModel
 * singletons to the base context and names PlayerStartCommand as its start command.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Player
{
    /// <summary>
    /// 玩家context
    /// </summary>
    public class PlayerContext : SignalMVCSContext<PlayerStartSignal>
    {
        public PlayerContext(UnityEngine.MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            MapBindings<PlayerSignalManager, PlayerModel, PlayerStartCommand>(Singleton<PlayerSignalManager>.Instance, Singleton<PlayerModel>.Instance);
        }
    }
}
