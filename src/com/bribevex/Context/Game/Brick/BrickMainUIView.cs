/*
 * Drives the brick game's main HUD. Its fields are bound by AutoUIInject paths and filled from
 * Model, ManagerMediator records and activity data. InitAfterShow sets visibility from the version
 * and debug flags, refreshes the counters, restarts the red package check and starts a looping
 * light spin; OnHide stops both. Item buttons spend stock when there is some. Otherwise they grant
 * the effect through a rewarded video, or directly in debug builds, and then call into
 * BrickManager. The public setters such as SetItem, SetTurnNum and RefreshPhone can be called
 * again to redraw one part after its data changes.
 */
using System.Collections;
using com.bribevex.Common;
using com.bribevex.SDK.RedPacket;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Context.UI;
using static com.bribevex.Context.UI.OpenUICommand;
using com.bribevex.SDK.UI;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Server;
using com.bribevex.SDK;
using com.bribevex.SDK.Http;
using com.bribevex.ChannelSDK;
using DataPacker;
using com.bribevex.nativecode;
using TMPro;
using System.Collections.Generic;
using System;
namespace com.bribevex.Context.Game.Brick
{
    public class BrickMainUIView : BrickBaseUIView
    {
        [AutoUIInject("Gold/Value")] public Text Gold;
        [AutoUIInject("Money")] public GameObject obj_Money;
        [AutoUIInject("Money/Bg")] public EventTriggerListener btn_Money;
        [AutoUIInject("Money/Value")] public Text txt_Money;
        [AutoUIInject("Panel/NoScale/Turn/RedPoint")] public GameObject RedPoint;
        [AutoUIInject("Panel/NoScale/Turn/RedPoint/Value")] public Text txt_Turn;
        [AutoUIInject("Panel")] public GameObject Panel;
        /// <summary>
        /// Bound to the same Panel object as the field above, read as its Tween component.
        /// </summary>
        [AutoUIInject("Panel")] public Tween PanelTween;
        [AutoUIInject("Panel/NoScale")] public GameObject NoScale;
        [AutoUIInject("Panel/LevelScore/Level/value")] public Image LevelProgress;
        [AutoUIInject("Panel/LevelScore/Level/Level_Cur")] public Text CurrentLevel;
        [AutoUIInject("Panel/LevelScore/Level/Level_Next")] public Text NextLevel;
        [AutoUIInject("Panel/LevelScore/CurrentScore")] public Text CurrentScore;
        [AutoUIInject("Panel/LevelScore/HighScore")] public Text HighScore;
        [AutoUIInject("Panel/NoScale/Boom")] public EventTriggerListener Boom;
        [AutoUIInject("Panel/NoScale/Boom/LuXiang")] public GameObject BoomVideo;
        [AutoUIInject("Panel/NoScale/Boom/Num")] public GameObject BoomNum;
        [AutoUIInject("Panel/NoScale/Boom/Num/Value")] public Text BoomNumValue;
        [AutoUIInject("Panel/NoScale/ColorBall")] public EventTriggerListener ColorBall;
        [AutoUIInject("Panel/NoScale/ColorBall/LuXiang")] public GameObject ColorBallVideo;
        [AutoUIInject("Panel/NoScale/ColorBall/Num")] public GameObject ColorBallNum;
        [AutoUIInject("Panel/NoScale/ColorBall/Num/Value")] public Text ColorBallNumValue;
        [AutoUIInject("Panel/NoScale/GeXingHua")] public EventTriggerListener GeXingHua;
        [AutoUIInject("Panel/NoScale/Phone")] public EventTriggerListener Phone;
        [AutoUIInject("Panel/NoScale/Phone/RedDot")] public GameObject PhoneRedDot;
        [AutoUIInject("Panel/NoScale/Phone/RedDot/Times")] public Text PhoneTimes;
        [AutoUIInject("Panel/NoScale/Turn")] public EventTriggerListener Turn;
        [AutoUIInject("Panel/NoScale/Turn/Light")] public Transform Light;
        [AutoUIInject("Panel/NoScale/BallNum")] public TextMeshProUGUI BallNum;
        [AutoUIInject("Panel/NoScale/RedPacketButtonElementView")] public RedPacketButtonElementView RedPacketButtonView;
        [AutoUIInject("Panel/NoScale/PassRedPacket")] public EventTriggerListener PassRedPacket;
        [AutoUIInject("Panel/NoScale/PassRedPacketView")] public GameObject PassRedPacketView;
        [AutoUIInject("Panel/NoScale/PassRedPacketView/GetRedPacket")] public EventTriggerListener GetRedPacket;
        [AutoUIInject("Panel/NoScale/PassRedPacketView/GoToAnswer")] public EventTriggerListener PassRedPacketGoToSnswer;
        [AutoUIInject("Panel/NoScale/StartBeginnerGuid")] public GameObject StartBeginnerGuid;
        [AutoUIInject("Panel/NoScale/StartBeginnerGuid/Guid_1")] public GameObject Guid_1;
        [AutoUIInject("Panel/NoScale/StartBeginnerGuid/Guid_2")] public GameObject Guid_2;
        [AutoUIInject("Panel/NoScale/ChangeTable")] public EventTriggerListener ChangeTable;
        [AutoUIInject("Panel/NoScale/Setting")] public EventTriggerListener Setting;
        [AutoUIInject("Panel/NoScale/Restart")] public EventTriggerListener Restart;
        [AutoUIInject("Panel/NoScale/ZhenDong")] public EventTriggerListener ZhenDong;
        [AutoUIInject("Panel/NoScale/ZhenDong/Close")] public GameObject ZhenDongClose;
        [AutoUIInject("Panel/NoScale/Music")] public EventTriggerListener Music;
        [AutoUIInject("Panel/NoScale/Music/Close")] public GameObject MusicClose;
        [AutoUIInject("Panel/NoScale/GotoLevel")] public GameObject GoToLevel;
        [AutoUIInject("Panel/NoScale/GotoLevel/GotoLevelBtn")] public EventTriggerListener GotoLevel;
        [AutoUIInject("Panel/NoScale/GotoLevel/LevelInputField")] public InputField LevelInputField;
        [AutoUIInject("Gold/GoldAnimation")] public GameObject CommboGoldAnimate;
        /// <summary>
        /// Index of the light's current 15-degree step, kept between 0 and 23 by LightAni; it is an
        /// instance field, so a new view starts again from 0.
        /// </summary>
        private int shineRotateStep;  
        /// <summary>
        /// The broadcast column's y before the notch shift; static, so a recreated view keeps it.
        /// </summary>
        private static float? _guangBoColumnY;
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // Moves the broadcast column down by the configured edge distance so it clears the
            // notch. The shift is taken from the original y, so repeated shows do not add up.
            if(ManagerMediator.ScreenDevice.IsNotchInScreen)
            {
                float liuHaiScreenEdgeDistance = ManagerMediator.ConfigManager.ClientConfig.LiuHaiScreenEdgeDistance;
                _guangBoColumnY = _guangBoColumnY ?? Singleton<UIModel>.Instance.GuangBoColumn.gameObject.transform.localPosition.y;
                Singleton<UIModel>.Instance.GuangBoColumn.gameObject.transform.localPosition = new Vector3(0,_guangBoColumnY.Value-liuHaiScreenEdgeDistance,0);
            }
            // When IsNextVersion is true, the money display and the pass red packet, phone and
            // turntable buttons are hidden, though their setters below still run.
            GameObjectHelper.SetActiveSilent(obj_Money,(!ConfigManager.AppInfoConfig.IsNextVersion()));
            // The level jump box appears only when the native layer reports a debug build.
            GameObjectHelper.SetActiveSilent(GoToLevel, NativeCodeGlobalInterface.IsDebug());
            RedPacketButtonView.Init();
            RedPacketButtonView.Refresh(new RedPacketButtonParameter { IsCanPlayRedPacketAnimation = false, IsRefreshButton = true });
            GameObjectHelper.SetActiveSilent(PassRedPacket.gameObject,(!ConfigManager.AppInfoConfig.IsNextVersion()));
            GameObjectHelper.SetActiveSilent(Phone.gameObject,(!ConfigManager.AppInfoConfig.IsNextVersion()));
            RefreshPhone();
            GameObjectHelper.SetActiveSilent(Turn.gameObject,(!ConfigManager.AppInfoConfig.IsNextVersion()));
            SetLevelProgress();
            SetScore();
            SetBallNum();
            SetItem();
            SetMoneyNum();
            SetTurnNum();
            SetBeginnerGuid(false,1);
            // The panel scale is reset to 1 on each show, so any earlier scaling of the panel does
            // not carry over.
            Panel.transform.localScale = Vector3.one;
            GameObjectHelper.SetActiveSilent(NoScale,true);

            // Restarted here and stopped in OnHide and RestartEvent, so the red package check
            // follows the view being shown.
            Model.RestartCheckRedPackageTime();
            // The Close overlays mark a switched-off effect: each is visible when its sound or
            // shake setting is off.
            GameObjectHelper.SetActiveSilent(MusicClose,(!ManagerMediator.GameRecord.System.IsSoundEffectOn));
            GameObjectHelper.SetActiveSilent(ZhenDongClose,(!ManagerMediator.GameRecord.System.IsShakeEffectOn));
            AllSDKManager.InitSDK();
            LightAni();
        }

        /// <summary>
        /// If the role has not agreed yet, queues opening the PrivateAgreement UI 0.01 seconds
        /// later through the task queue instead of opening it at once.
        /// </summary>
        private void SetPrivateAgreement()
        {
            if(!ManagerMediator.GameRecord.Role.HaveAgreement)
            {
                ManagerMediator.TaskQueueManager.DelayAction(() =>
               {
                   Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam { UIName = UIDefine.Name.PrivateAgreement });
               }, 0.01f);
            }
        }

        private void LightAni()
        {
            // Every 0.1 seconds turns the light to step times 15 degrees; at 24 the step wraps to
            // 0, so the angles run 0, 15, ... 345 and one full turn takes 2.4 seconds. The group
            // name is what lets OnHide stop this loop.
            ManagerMediator.TaskQueueManager.LoopAction(() =>
            {
                RotateLight(shineRotateStep * 15);
                shineRotateStep += 1;
                if (shineRotateStep >= 24)
                {
                    shineRotateStep = 0;
                }
            }, 0.1f, false, "LightMainAni");
        }

        private void RotateLight(float angle)
        {
            Light.localEulerAngles = new Vector3(0, 0, angle);
        }

        /// <summary>
        /// Reshows the banner if the SDK has one ready; otherwise it only asks the SDK to load one,
        /// and nothing is shown in this call.
        /// </summary>
        private void ShowBanner()
        {
            LogManager.LogWarning("show banner");
            if (IdiomSDKManager.readyBannerAd())
                IdiomSDKManager.reshowBannerAd();
            else
                LoadBanner();
        }

        public void SetPanelShowStatus(bool isShow)
        {
            GameObjectHelper.SetActiveSilent(Panel,isShow);
        }

        /// <summary>
        /// num picks which of the two guide pages is active; any value other than 1 or 2 turns both
        /// off. The pages are set even while the parent stays hidden.
        /// </summary>
        public void SetBeginnerGuid(bool isShow, int num = 1)
        {
            GameObjectHelper.SetActiveSilent(StartBeginnerGuid, isShow);
            Guid_1.SetActive(num == 1);
            Guid_2.SetActive(num == 2);
        }

        public void CommboGold()
        {
            CommboGoldAnimate.SetActive(true);
            StartCoroutine(HideCommboGold());
        }

        /// <summary>
        /// Lets the combo animation play for 1.1 seconds and hides it. It then calls AddItem(1, 1)
        /// five times, 0.06 seconds apart, adding 5 in all over 0.3 seconds.
        /// </summary>
        IEnumerator HideCommboGold()
        {
            yield return new WaitForSeconds(1.1f);

            CommboGoldAnimate.SetActive(false);

            yield return new WaitForSeconds(0.06f);
            Model.AddItem(1,1);
            yield return new WaitForSeconds(0.06f);
            Model.AddItem(1, 1);
            yield return new WaitForSeconds(0.06f);
            Model.AddItem(1, 1);
            yield return new WaitForSeconds(0.06f);
            Model.AddItem(1, 1);
            yield return new WaitForSeconds(0.06f);
            Model.AddItem(1, 1);
            
            
        }

        public void SetBallNum()
        {
        }

        /// <summary>
        /// Formats RedPacketManager.playerMoney with the Yuan template from the text dictionary.
        /// </summary>
        public void SetMoneyNum()
        {
            txt_Money.text = ManagerMediator.TextDict.GetString(TextDictType.Yuan, RedPacketManager.Instance.playerMoney);
        }

        /// <summary>
        /// When no turntable turns remain, the red point is hidden and its text is left as it was.
        /// </summary>
        public void SetTurnNum()
        {
            if (Model.RemainTimesTurntable > 0)
            {
                txt_Turn.text = Model.RemainTimesTurntable.ToString();
                RedPoint.SetActive(true);
            }
            else
            {
                RedPoint.SetActive(false);
            }
        }

        /// <summary>
        /// Each item shows either its video badge (count 0 or below) or its count badge (above 0),
        /// never both; the count text is written either way.
        /// </summary>
        public void SetItem()
        {
            Gold.text = Model.Gold.ToString();

            GameObjectHelper.SetActiveSilent(BoomVideo, (Model.Boom <= 0));
            GameObjectHelper.SetActiveSilent(BoomNum,   (Model.Boom >  0)); 
            BoomNumValue.text = Model.Boom.ToString();
            
            GameObjectHelper.SetActiveSilent(ColorBallVideo, (Model.ColorBall <= 0));
            GameObjectHelper.SetActiveSilent(ColorBallNum,   (Model.ColorBall >  0));
            ColorBallNumValue.text = Model.ColorBall.ToString();
        }

        public void SetLevelProgress()
        {
            float Current = Model.Progress;
            float Max = Model.GetLevelBallExp();

            // If Max is 0, the division gives infinity (a full bar) or, for 0 / 0, NaN, which is not clamped.
            // Example: 30 / 120 gives 0.25.
            LevelProgress.fillAmount = Current / Max;

            int level = Model.Level;
            CurrentLevel.text = level.ToString();
            NextLevel.text = (level + 1).ToString();
        }

        public void SetScore()
        {
            CurrentScore.text = Model.CurrentScore.ToString();
            // Example: a high score of 1200 shows as BEST 1200.
            HighScore.text = "BEST " + Model.HighScore.ToString();
        }

        public void SetPanelState(bool isShow)
        {
            GameObjectHelper.SetActiveSilent(Panel, isShow);
        } 

        /// <summary>
        /// Does nothing when IsNextVersion is true, which matches the phone button being hidden in
        /// InitAfterShow.
        /// </summary>
        public void RefreshPhone()
        {
            if (!ConfigManager.AppInfoConfig.IsNextVersion())
            {
                bool isToday = ManagerMediator.SystemTimeManager.IsToday(Singleton<ActivityModel>.Instance.phoneSignMs);
                // If no sign is recorded for today, one free chance is added: 2 stored chances
                // with phoneSignMs from yesterday shows 3.
                PhoneTimes.text = (Singleton<ActivityModel>.Instance.HaveChouJiangTimes + (isToday? 0 : 1)).ToString();

                // Any chance, stored or free, starts the swing animation and shows the red dot.
                if (Singleton<ActivityModel>.Instance.HaveChouJiangTimes > 0 || (!isToday))
                {
                    Phone.GetComponent<Animation>().Play();
                    GameObjectHelper.SetActiveSilent(PhoneRedDot,true);
                }
                else
                {
                    Phone.GetComponent<Animation>().Stop();
                    // After stopping, the rotation is set to zero so the button rests upright
                    // rather than at the angle where the swing stopped.
                    Phone.transform.localRotation = Quaternion.Euler(0f,0f,0f);
                    GameObjectHelper.SetActiveSilent(PhoneRedDot,false);
                }
            }
            
        }

        /// <summary>
        /// Stops the red package check and the LightMainAni loop that InitAfterShow started.
        /// </summary>
        protected override void OnHide()
        {
            Model.StopCheckRedPackage();
            ManagerMediator.TaskQueueManager.StopGroup("LightMainAni");
        }

        void LoadBanner()
        {
            IdiomSDKManager.loadBannerAd();
        }

        public void PassRedPacketEvent(bool isShow)
        {
            GameObjectHelper.SetActiveSilent(PassRedPacketView, isShow);
        }

        /// <summary>
        /// With stock, AddItem(4, -1) spends one, then SetItem redraws the counts and the bomb is
        /// used. Without stock, Unity debug builds grant it outright. Otherwise a ready rewarded
        /// video is shown with BoomBallShowVideoSuccess as its reward; if none is ready, the tap
        /// only reloads a video, so the player has to tap again.
        /// </summary>
        public void BoomBallEvent()
        {
            if (Model.Boom > 0)
            {
                Model.AddItem(4, -1);
                SetItem();
                UseBoom();
            }
            else
            {
                if (Debug.isDebugBuild)
                {
                    BoomBallShowVideoSuccess();
                }
                else
                {
                    if(IdiomSDKManager.isVideoReady())
                    {
                        IdiomSDKManager.showVideo(BoomBallShowVideoSuccess, ShowVideoFail);
                    }
                    else
                    {
                        IdiomSDKManager.reloadVideo();
                    }
                }
            }
        }

        /// <summary>
        /// The video path reports the reward and uses the bomb without changing the stock count.
        /// </summary>
        public void BoomBallShowVideoSuccess()
        {
            AllSDKManager.RewardReport("rewardSuccess", "useBomb");
            UseBoom();
            
        }

        private void UseBoom()
        {
            SingletonMonoBehaviour<BrickManager>.Instance.ChangeHammerCube();
        }
        /// <summary>
        /// Same flow as BoomBallEvent, but with AddItem(3, -1), the ColorBall stock and
        /// ColorBallShowVideoSuccess.
        /// </summary>
        public void ColorBallEvent()
        {
            if (Model.ColorBall > 0)
            {
                Model.AddItem(3, -1);
                SetItem();
                UseColorBall();
            }
            else
            {
                if (Debug.isDebugBuild)
                {
                    ColorBallShowVideoSuccess();
                }
                else
                {
                    if (IdiomSDKManager.isVideoReady())
                    {
                        IdiomSDKManager.showVideo(ColorBallShowVideoSuccess, ShowVideoFail);
                    }
                    else
                    {
                        IdiomSDKManager.reloadVideo();
                    }
                }
            }
        }

        public void ColorBallShowVideoSuccess()
        {
               
            AllSDKManager.RewardReport("rewardSuccess", "useColorBall");
            UseColorBall();
            
        }

        private void UseColorBall()
        {
            SingletonMonoBehaviour<BrickManager>.Instance.ChangColorfullCube();
        }
        public void ShowVideoFail()
        {
            
        }

        /// <summary>
        /// Stops the red package check before opening the BrickRestart UI; InitAfterShow is where
        /// the check restarts.
        /// </summary>
        public void RestartEvent()
        {
            Model.StopCheckRedPackage();
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button, false);
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam { UIName = UIDefine.Name.BrickRestart });
        }

        /// <summary>
        /// Level jump for the debug-only input box. Empty input and levels of 0 or below show a
        /// prompt and change nothing; otherwise Model.Stage is set and saved at once.
        /// </summary>
        public void GotoLevelEvent()
        {
            if (string.IsNullOrEmpty(LevelInputField.text))
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("请输入关卡等级！！！");
                return;
            }
            int level = LevelInputField.text.ToInt();

            if (level <= 0)
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(string.Format("请输入有效关卡，> 0"));
                return;
            }
            Model.Stage = level;
            Model.SaveData();
        }
    }
}
