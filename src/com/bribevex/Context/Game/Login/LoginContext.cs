/*
 * Wires up the login context. MapBindings passes the shared LoginSignalManager and LoginModel
 * singletons to the base context and names LoginStartCommand as its start command.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Login
{
    /// <summary>
    /// 登录context
    /// </summary>
    public class LoginContext : SignalMVCSContext<LoginStartSignal>
    {
        public LoginContext(UnityEngine.MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            MapBindings<LoginSignalManager, LoginModel, LoginStartCommand>(Singleton<LoginSignalManager>.Instance, Singleton<LoginModel>.Instance);
        }
    }
}
