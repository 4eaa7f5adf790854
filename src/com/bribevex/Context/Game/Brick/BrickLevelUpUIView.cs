/*
 * Drives the level-up panel: on show it fills in the level and score, picks which gift buttons
 * appear and shows a native ad. A type 0 gift opens the reward result panel directly. Other gift
 * types are stored in giftType and go through a rewarded video, whose success callback passes that
 * type to OpenGift. Continuing closes the panel, sometimes after an interstitial ad, and then
 * either opens the table panel or restarts the red-packet check timer. OnHide also restarts that
 * timer and resets native-ad state.
 */
using System;
using System.Runtime.CompilerServices;
namespace com.bribevex.Context.Game.Brick
{
	public class BrickLevelUpUIView : BrickBaseUIView
	{
		[bribevex.Common.AutoUIInject("Panel/LevelInfo/Text/Level/Value")]
		public UnityEngine.UI.Text Level;
		[bribevex.Common.AutoUIInject("Panel/LevelInfo/Text/Score/Value")]
		public UnityEngine.UI.Text Score;
		[bribevex.Common.AutoUIInject("Panel/ContinueGame")]
		public bribevex.SDK.UI.EventTriggerListener ContinueGame;
		[bribevex.Common.AutoUIInject("Panel/GiftInfo/Gift0")]
		public bribevex.SDK.UI.EventTriggerListener Gift0;
		[bribevex.Common.AutoUIInject("Panel/GiftInfo/Gift1")]
		public bribevex.SDK.UI.EventTriggerListener Gift1;
		[bribevex.Common.AutoUIInject("Panel/GiftInfo/Gift2")]
		public bribevex.SDK.UI.EventTriggerListener Gift2;
		[bribevex.Common.AutoUIInject("Panel/GiftInfo/Gift3")]
		public bribevex.SDK.UI.EventTriggerListener Gift3;
		private int[] _coinArray = { 100, 200, 400 };
		public int CurrentCoin;
		
		int _initX;
		/// <summary>
		/// Gift type stored by GiftEvent while the rewarded video plays. ShowVideoSuccess reads it
		/// back, so it must be set before ShowVideoEvent runs.
		/// </summary>
		int giftType;
		
		protected override void InitAfterShow()
		{
			base.InitAfterShow();
			
			Level.text = Model.Level.ToString();
			Score.text = Model.CurrentScore.ToString();
			// All three are made visible first because the branches below each hide only one of
			// them, which leaves exactly two of Gift1 to Gift3 showing. Gift0 is not touched here.
			Gift1.gameObject.SetActive(true);
			Gift2.gameObject.SetActive(true);
			Gift3.gameObject.SetActive(true);
			// If the manager is missing or has no red cash, Gift3 is hidden. Otherwise Gift3 stays
			// visible and one of Gift1 or Gift2 is hidden at random.
			if (bribevex.SDK.RedPacket.RedPacketManager.Instance != null && bribevex.SDK.RedPacket.RedPacketManager.Instance.isHaveRedCash)
			{
				// The int overload of Range excludes its max, so it returns 1 or 2. A 2 hides
				// Gift1 and a 1 hides Gift2, each with even odds.
				if (UnityEngine.Random.Range(1, 3) > 1)
				{
					Gift1.gameObject.SetActive(false);
				}
				else
					Gift2.gameObject.SetActive(false);
			}
			else
				Gift3.gameObject.SetActive(false);
			Model.ShowNative(-150);
			// A store review is requested only at level 5, and only when IsNextVersion is false.
			if (Model.Level == 5 && !bribevex.Common.ConfigManager.AppInfoConfig.IsNextVersion())
			{
				bribevex.ChannelSDK.AllSDKManager.RequestStoreReview();
			}
		}
		
		/// <summary>
		/// If no video is ready, it only reloads and returns, so the tap grants nothing and
		/// giftType keeps its value until the next GiftEvent.
		/// </summary>
		public void ShowVideoEvent()
		{
			ManagerMediator.AudioManager.PlayAudio(bribevex.Common.AudioId.Button);
			//广告准备
			if (bribevex.ChannelSDK.IdiomSDKManager.isVideoReady())
			{
				bribevex.ChannelSDK.IdiomSDKManager.showVideo(ShowVideoSuccess, ShowVideoFail);
				return;
			}
			bribevex.ChannelSDK.IdiomSDKManager.reloadVideo();
		}
		
		public void ShowVideoSuccess()
		{
			OpenGift(giftType);
		}

		public void ShowVideoFail()
		{
			
		}
		
		/// <summary>
		/// Sets the player's total before showing the opened amount. It then signals the main view,
		/// where BrickRedPackGainSignal is bound to SetMoneyNum, closes this panel and restarts the
		/// red-packet timer.
		/// </summary>
		public void LevelUpGetRedPacket(float moeny = 0,float total = 0)
		{
			bribevex.SDK.RedPacket.RedPacketManager.Instance.SetPlayerMoney(total);
			bribevex.SDK.RedPacket.RedPacketManager.Instance.ShowHaveOpen(moeny);
			bribevex.Common.Singleton<BrickSignalManager>.Instance.ViewSignalManager.BrickRedPackGainSignal.Dispatch();
			bribevex.Common.Singleton<Context.UI.UISignalManager>.Instance.CloseUISignal.Dispatch(this.UIName);
			Model.RestartCheckRedPackageTime();
		}
		
		public void ContinueEvent()
		{
			ManagerMediator.AudioManager.PlayAudio(bribevex.Common.AudioId.Button);
			// At level 2 or lower, or in an IsNextVersion build, the interstitial is skipped and
			// the panel finishes at once.
			if (Model.Level <= 2 || bribevex.Common.ConfigManager.AppInfoConfig.IsNextVersion())
			{
				ShowAdEnd();
				return;
			}
			else
			{
				// When an ad is ready, ShowAdEnd runs as its close callback. Otherwise the panel
				// closes immediately and a new interstitial is requested for a later tap.
				if (bribevex.ChannelSDK.IdiomSDKManager.readyInterstitialAd())
				{
					bribevex.ChannelSDK.AllSDKManager.FullScreenReport("show", "nextLevel");
					bribevex.ChannelSDK.IdiomSDKManager.showInterstitialAd(ShowAdEnd);
				}
				else
				{
					bribevex.Common.LogManager.Log("====dont have interstitialAd====");
					ShowAdEnd();
					bribevex.ChannelSDK.IdiomSDKManager.loadInterstitialAd(null);
				}
			}
		}

		/// <summary>
		/// Type 0 is the gift without a video: it closes this panel first, then opens the result
		/// panel with item 1 and amount 20. Any other type is stored and waits for a rewarded
		/// video.
		/// </summary>
		public void GiftEvent(int type)
		{
			int itemId = 0;
			float amount = 0;
			
			if(type == 0)
			{
				itemId = 1;
				amount = 20;
				bribevex.Common.Singleton<Context.UI.UISignalManager>.Instance.CloseUISignal.Dispatch(this.UIName);
				bribevex.Common.Singleton<Context.UI.UISignalManager>.Instance.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam
				{
					UIName = Context.UI.UIDefine.Name.BrickGetSomethingSuccess,
					ShowParams = new object[]{itemId,amount},
				});
				return;
			}
			giftType = type;
			ShowVideoEvent();
		}
		
		
		public void OpenGift(int type)
		{
			int itemId = 0;
			float amount = 0;
			
			// Passes itemId and amount to BrickGetSomethingSuccess as ShowParams. Type 1 uses itemId
			// 1 with random amount, type 2 uses random values for both, and unknown types fall back
			// to 1 and 20.
			switch(type)
			{
				case 1://奖励金币
					itemId = 1;
					amount = bribevex.Common.MathUtils.Random(150,201);
					bribevex.ChannelSDK.AllSDKManager.RewardReport("rewardSuccess", "openLevelUpGolds");
					break;
				case 2://随机道具
					itemId = bribevex.Common.MathUtils.Random(3,5);
					amount = bribevex.Common.MathUtils.Random(1,3);
					bribevex.ChannelSDK.AllSDKManager.RewardReport("rewardSuccess", "openLevelUpTools");
					break;
				// Acts only when the manager exists and has red cash: it sets the wait flag and
				// IsLevelUpGetRed, then opens the packet. It returns without opening the result
				// panel or closing this one, and with no red cash the panel simply stays open.
				case 3://红包
					if(bribevex.SDK.RedPacket.RedPacketManager.Instance != null && bribevex.SDK.RedPacket.RedPacketManager.Instance.isHaveRedCash)
					{
						bribevex.Common.Singleton<Context.UI.UIModel>.Instance.IsShowWaitServerResponse = true;
						bribevex.Common.Singleton<BrickModel>.Instance.IsLevelUpGetRed = true;
						bribevex.SDK.RedPacket.RedPacketManager.Instance.OpenRedPacket();
						bribevex.ChannelSDK.AllSDKManager.RewardReport("rewardSuccess", "openLevelUpRedPacket");
					}
					return;
				default:
					itemId = 1;
					amount = 20;
					break;
			}
			bribevex.Common.Singleton<Context.UI.UISignalManager>.Instance.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam
			{
				UIName = Context.UI.UIDefine.Name.BrickGetSomethingSuccess,
				ShowParams = new object[]{itemId,amount},
			});
			
			bribevex.Common.Singleton<Context.UI.UISignalManager>.Instance.CloseUISignal.Dispatch(this.UIName);
		}

		
		/// <summary>
		/// Same red-packet opening as case 3 of OpenGift but without the reward report. It does
		/// nothing when the manager is missing or has no red cash.
		/// </summary>
		public void GiftRedPacketEvent()
		{
			if(bribevex.SDK.RedPacket.RedPacketManager.Instance != null && bribevex.SDK.RedPacket.RedPacketManager.Instance.isHaveRedCash)
			{
				bribevex.Common.Singleton<Context.UI.UIModel>.Instance.IsShowWaitServerResponse = true;
				bribevex.Common.Singleton<BrickModel>.Instance.IsLevelUpGetRed = true;
				bribevex.SDK.RedPacket.RedPacketManager.Instance.OpenRedPacket();
			}
		}

		/// <summary>
		/// 关闭插屏广告事件处理
		/// </summary>
		void ShowAdEnd()
		{
			// Closes the panel and refreshes the main view's level progress before deciding on the
			// table panel; BallSetPanelProgressSignal is bound to SetLevelProgress.
			bribevex.Common.Singleton<Context.UI.UISignalManager>.Instance.CloseUISignal.Dispatch(this.UIName);
			bribevex.Common.Singleton<BrickSignalManager>.Instance.ViewSignalManager.BallSetPanelProgressSignal.Dispatch();
			ShowTableUI();
		}
		
		private void ShowTableUI()
		{
			if (Model.UnlockTable.Contains(Model.Level))
			{
				string[] tables = ManagerMediator.TextDict.GetString(bribevex.Common.TextDictType.TableName).Split(',');
				// Integer division: with 3 table names, level 9 gives 3, which is not greater than
				// 3, so it proceeds. Level 12 gives 4 and returns. That return also skips the
				// timer restart in the else branch.
				if (Model.Level / tables.Length > tables.Length)
					return;
				// Hides the main panel before BrickTable opens. BrickTable receives the level's
				// position in UnlockTable as its only parameter.
				bribevex.Common.Singleton<BrickSignalManager>.Instance.ViewSignalManager.BallSetPanelShowStatusSignal.Dispatch(false);
				bribevex.Common.Singleton<Context.UI.UISignalManager>.Instance.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam
				{
					UIName = Context.UI.UIDefine.Name.BrickTable,
					ShowParams = new object[]{Model.UnlockTable.IndexOf(Model.Level)},
				});
			}
            else
            {
				Model.RestartCheckRedPackageTime();
            }
		}
		
		protected override void OnHide()
		{
			base.OnHide();
			// Runs on every hide, whichever path closed the panel, so this timer restart can
			// repeat one already done by LevelUpGetRedPacket or ShowTableUI.
			Model.DoNextAction();
			Model.RestartCheckRedPackageTime();
			Model.IsNeedShowNative = false;
			// If a native ad is on screen, it is removed and another one is loaded for later.
			if (bribevex.ChannelSDK.IdiomSDKManager.isShowNative)
			{
				bribevex.ChannelSDK.IdiomSDKManager.cleanNative();
				bribevex.ChannelSDK.IdiomSDKManager.loadNative();
			}
		}
	}
}
