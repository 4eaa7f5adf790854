/*
 * Binds the close control of the BrickGeXingHua view. Clicking it plays the close sound, asks the
 * UI signal manager to close this view by name, and then restarts the model's periodic red packet
 * check.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Brick
{
    public class BrickGeXingHuaUIMediator : BrickBaseUIMediator
    {
        [Inject]
        public BrickGeXingHuaUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // 打开时主界面已停止红包检查，关闭时重新开始
            ViewEventTriggerActions = new()
            {
                { View.Close, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                        // This runs after the close is dispatched, so the check loop is restarted
                        // only as part of closing this view.
                        Model.RestartCheckRedPackageTime();
                    }
                }
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
