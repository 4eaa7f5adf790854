/*
 * Binds the settings panel's buttons to actions. The close button and the background close the
 * panel, and two buttons toggle the vibration and sound settings. Restart goes through the view's
 * rewarded-video flow, and either link opens a web page. Each toggle flips the saved flag,
 * persists it with SaveSystem, then shows exactly one of the open or closed indicators to match
 * the new value. OnRemove unhooks the click listener and drops the action map.
 */
using com.bribevex.SDK;
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Brick
{
    public class BrickSettingUIMediator : BrickBaseUIMediator
    { 
        [Inject]
        public BrickSettingUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            ViewEventTriggerActions = new()
            {
                { View.Quit, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                }, 
                { View.Bg, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
                {View.ZhenDong, () =>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    // Flip, save, then redraw: the indicators read the same flag right after
                    // saving, so they match the stored value.
                    ManagerMediator.GameRecord.System.IsShakeEffectOn = !ManagerMediator.GameRecord.System.IsShakeEffectOn;
                    ManagerMediator.GameRecord.SaveSystem();
                    View.ZhenDongClose.SetActiveSilent(!ManagerMediator.GameRecord.System.IsShakeEffectOn);
                    View.ZhenDongOpen.SetActiveSilent(ManagerMediator.GameRecord.System.IsShakeEffectOn);
                }},
                {View.Music, () =>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    ManagerMediator.GameRecord.System.IsSoundEffectOn = !ManagerMediator.GameRecord.System.IsSoundEffectOn;
                    ManagerMediator.GameRecord.SaveSystem();
                    View.MusicClose.SetActiveSilent(!ManagerMediator.GameRecord.System.IsSoundEffectOn);
                    View.MusicOpen.SetActiveSilent(ManagerMediator.GameRecord.System.IsSoundEffectOn);
                }},
                {View.Restart, View.RestartVideoEvent},
                {View.Player, View.OpenUrl},
                {View.Private, View.OpenUrl}
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            // Clearing the map drops the delegates that capture View.
            ViewEventTriggerActions = null;
        }
    }
}
