/*
 * Connects the main brick-game view to the rest of the game. Game signals for score, ball count,
 * progress, money, panel state and visibility are routed to the view's setters. Each tap target on
 * the view is mapped to an action in ViewEventTriggerActions. Most actions play the button sound,
 * then call a view method, open another UI through OpenUISignal, or toggle a saved setting.
 * OnRemove detaches the same listeners one for one and drops the action map.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace com.bribevex.Context.Game.Brick
{
	public class BrickMainUIMediator : BrickBaseUIMediator
	{
		[Inject]
		public BrickMainUIView View { get; set; }

		public override void OnRegister()
		{
			// Every AddListener here has a matching RemoveListener in OnRemove. Adding one without
			// the other leaves the view's method subscribed after the mediator is removed.
			View.OnClickSignal.AddListener(OnClick);
			
			SignalManager.ViewSignalManager.BallMainUIRedPacketRefreshSignal.AddListener(View.RedPacketButtonView.Refresh);
			SignalManager.ViewSignalManager.BallSetPanelStateSignal.AddListener(View.SetPanelState);
			SignalManager.ViewSignalManager.BallSetPanelProgressSignal.AddListener(View.SetLevelProgress);
			
			SignalManager.ViewSignalManager.BallSetPanelScoreSignal.AddListener(View.SetScore);
			SignalManager.ViewSignalManager.BallSetPanelBallNumSignal.AddListener(View.SetBallNum);
			SignalManager.ViewSignalManager.BallSetPanelCoinSignal.AddListener(View.SetItem);
			SignalManager.ViewSignalManager.BallSetPanelBeginnerGuidSignal.AddListener(View.SetBeginnerGuid);
			SignalManager.ViewSignalManager.BallSetPanelShowStatusSignal.AddListener(View.SetPanelShowStatus);
			
			SignalManager.ViewSignalManager.CommboGoldSignal.AddListener(View.CommboGold);
			SignalManager.ViewSignalManager.BrickRedPackGainSignal.AddListener(View.SetMoneyNum);
			SignalManager.ViewSignalManager.TurnTableSignal.AddListener(View.SetTurnNum);
			SignalManager.ViewSignalManager.PhoneRewardSignal.AddListener(View.RefreshPhone);
			
			// A new map is built on each registration. Dictionary.Add throws if two view fields
			// hold the same listener, so every key must be distinct.
			ViewEventTriggerActions = new Dictionary<bribevex.SDK.UI.EventTriggerListener, Action>();
			ViewEventTriggerActions.Add(View.PassRedPacket, () =>
			{
				ManagerMediator.AudioManager.PlayAudio(bribevex.Common.AudioId.Button);
				View.PassRedPacketEvent(true);
			});
			ViewEventTriggerActions.Add(View.PassRedPacketGoToSnswer, () =>
			{
				ManagerMediator.AudioManager.PlayAudio(bribevex.Common.AudioId.Button);
				View.PassRedPacketEvent(false);
			});
			ViewEventTriggerActions.Add(View.GetRedPacket, () =>
			{
				ManagerMediator.AudioManager.PlayAudio(bribevex.Common.AudioId.Button);
				// Nothing is granted here; the tap only shows the DontPassAllLevel prompt text.
				UISignalManager.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(bribevex.Common.TextDictType.DontPassAllLevel));
			});
			ViewEventTriggerActions.Add(View.GeXingHua, () =>
			{
				ManagerMediator.AudioManager.PlayAudio(bribevex.Common.AudioId.Button);
				// GeXingHua, Turn and ChangeTable all stop the red-packet check before opening
				// their panel. The level-up view and ShowTableUI restart it through
				// RestartCheckRedPackageTime.
				Model.StopCheckRedPackage();
				UISignalManager.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam
				{
					UIName = Context.UI.UIDefine.Name.BrickGeXingHua,
				});
			});
			ViewEventTriggerActions.Add(View.ColorBall, () =>
			{
				ManagerMediator.AudioManager.PlayAudio(bribevex.Common.AudioId.Button);
				View.ColorBallEvent();
			});
			ViewEventTriggerActions.Add(View.Turn, () =>
			{
				ManagerMediator.AudioManager.PlayAudio(bribevex.Common.AudioId.Button);
				Model.StopCheckRedPackage();
				UISignalManager.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam
				{
					UIName = Context.UI.UIDefine.Name.BrickTurntable,
				});
			});
			ViewEventTriggerActions.Add(View.Phone, () =>
			{
				ManagerMediator.AudioManager.PlayAudio(bribevex.Common.AudioId.Button);
				bribevex.Common.Singleton<Context.UI.UISignalManager>.Instance.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam
				{
					UIName = Context.UI.UIDefine.Name.ChipMain,
				});
			});
			
			ViewEventTriggerActions.Add(View.ChangeTable, () =>
			{
				// Returns before the button sound when the model disallows a table change, so a
				// blocked tap makes no sound. Otherwise the main panel is hidden, and BrickTable
				// opens with no ShowParams, unlike the level-up path, which passes an index.
				if(!View.Model.bCanChangeTable) return;
				ManagerMediator.AudioManager.PlayAudio(bribevex.Common.AudioId.Button);
				View.SetPanelShowStatus(false);
				Model.StopCheckRedPackage();
				UISignalManager.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam
				{
					UIName = Context.UI.UIDefine.Name.BrickTable,
				});
			});
			ViewEventTriggerActions.Add(View.Setting, () =>
			{
				ManagerMediator.AudioManager.PlayAudio(bribevex.Common.AudioId.Button);
				UISignalManager.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam
				{
					UIName = Context.UI.UIDefine.Name.BrickSetting,
				});
			});
			// Bound directly to the view method, so no button sound is played from here; GotoLevel
			// below plays none either.
			ViewEventTriggerActions.Add(View.Restart, View.RestartEvent);
			ViewEventTriggerActions.Add(View.Boom, () =>
			{
				ManagerMediator.AudioManager.PlayAudio(bribevex.Common.AudioId.Button);
				View.BoomBallEvent();
			});
			ViewEventTriggerActions.Add(View.ZhenDong, () =>
			{
				ManagerMediator.AudioManager.PlayAudio(bribevex.Common.AudioId.Button);
				// Flips the shake flag, saves it, then shows ZhenDongClose only while shaking is
				// off. Music below follows the same pattern for sound effects.
				ManagerMediator.GameRecord.System.IsShakeEffectOn = !ManagerMediator.GameRecord.System.IsShakeEffectOn;
				ManagerMediator.GameRecord.SaveSystem();
				bribevex.SDK.GameObjectHelper.SetActiveSilent(View.ZhenDongClose, !ManagerMediator.GameRecord.System.IsShakeEffectOn);
			});
			ViewEventTriggerActions.Add(View.Music, () =>
			{
				ManagerMediator.AudioManager.PlayAudio(bribevex.Common.AudioId.Button);
				ManagerMediator.GameRecord.System.IsSoundEffectOn = !ManagerMediator.GameRecord.System.IsSoundEffectOn;
				ManagerMediator.GameRecord.SaveSystem();
				bribevex.SDK.GameObjectHelper.SetActiveSilent(View.MusicClose, !ManagerMediator.GameRecord.System.IsSoundEffectOn);
			});
			ViewEventTriggerActions.Add(View.GotoLevel, () =>
			{
				View.GotoLevelEvent();
			});
			ViewEventTriggerActions.Add(View.btn_Money, () =>
			{
				ManagerMediator.AudioManager.PlayAudio(bribevex.Common.AudioId.Button);
				UISignalManager.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam
				{
					UIName = Context.UI.UIDefine.Name.RedPacketTiXian,
				});
			});

			// Called only after the action map is complete, so the base registration runs with
			// every entry in place.
			base.OnRegister();
			
		}

		public override void OnRemove()
		{
			// The base removal runs first here, the reverse of OnRegister, before the listeners
			// are detached and the action map is released.
			base.OnRemove();
			View.OnClickSignal.RemoveListener(OnClick);
			
			SignalManager.ViewSignalManager.BallMainUIRedPacketRefreshSignal.RemoveListener(View.RedPacketButtonView.Refresh);
			SignalManager.ViewSignalManager.BallSetPanelStateSignal.RemoveListener(View.SetPanelState);
			SignalManager.ViewSignalManager.BallSetPanelProgressSignal.RemoveListener(View.SetLevelProgress);
			
			SignalManager.ViewSignalManager.BallSetPanelScoreSignal.RemoveListener(View.SetScore);
			SignalManager.ViewSignalManager.BallSetPanelBallNumSignal.RemoveListener(View.SetBallNum);
			SignalManager.ViewSignalManager.BallSetPanelCoinSignal.RemoveListener(View.SetItem);
			SignalManager.ViewSignalManager.BallSetPanelBeginnerGuidSignal.RemoveListener(View.SetBeginnerGuid);
			SignalManager.ViewSignalManager.BallSetPanelShowStatusSignal.RemoveListener(View.SetPanelShowStatus);
			
			SignalManager.ViewSignalManager.CommboGoldSignal.RemoveListener(View.CommboGold);
			SignalManager.ViewSignalManager.BrickRedPackGainSignal.RemoveListener(View.SetMoneyNum);
			SignalManager.ViewSignalManager.TurnTableSignal.RemoveListener(View.SetTurnNum);
			SignalManager.ViewSignalManager.PhoneRewardSignal.RemoveListener(View.RefreshPhone);

			ViewEventTriggerActions = null;
		}
	}
}
