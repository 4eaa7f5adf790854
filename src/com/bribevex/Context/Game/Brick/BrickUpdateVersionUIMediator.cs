/*
 * Wires the update prompt. Cancel and Quit play the close sound and close the panel. Confirm first
 * opens the download address from the app config, then does the same.
 */
using com.bribevex.Common;
using com.bribevex.SDK;

namespace com.bribevex.Context.Game.Brick
{
    public class BrickUpdateVersionUIMediator : BrickBaseUIMediator
    { 
        [Inject]
        public BrickUpdateVersionUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new ()
            {
                { View.Cancel, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
						UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    } 
                },
                    { View.Quit, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
						UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    } 
                },
                { View.Confirm, () =>
                    {
	                    // The address is read from AppInfoConfig at tap time, not stored in the
	                    // view.
	                    UnityEngine.Application.OpenURL(ConfigManager.AppInfoConfig.GetAppDownloadUrl());
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
						UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    } 
                },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            // Dropping the map after unhooking the listener clears delegates that capture View.
            ViewEventTriggerActions = null;
        }
    }
}
