/*
 * Activity context: binds the shared ActivitySignalManager and ActivityModel singletons to
 * ActivityStartCommand and pairs ChipMainUIView with its mediator.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Activity
{
    /// <summary>
    /// 活动context
    /// </summary>
    public class ActivityContext : SignalMVCSContext<ActivityStartSignal>
    {
        public ActivityContext(UnityEngine.MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            // These are the same singleton instances that ChipMainUIView reads directly through
            // Singleton<ActivityModel>.Instance.
            MapBindings<ActivitySignalManager, ActivityModel, ActivityStartCommand>(Singleton<ActivitySignalManager>.Instance, Singleton<ActivityModel>.Instance);
            BindUIView<ChipMainUIView, ChipMainUIMediator>();
        }
    }
}
