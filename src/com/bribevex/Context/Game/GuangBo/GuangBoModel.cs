/*
 * Runs a rotating banner of broadcast notices. PlayGuangBo schedules QueuePlayGuangBo after a
 * delay. QueuePlayGuangBo picks the notice at DefaultGuangBoInfoIndex, sends its text on
 * GuangBoColumnSignal, saves the advanced index to the role record, and starts a countdown keyed
 * by this.ToString(). When that countdown reaches zero, the next notice plays, so the cycle keeps
 * itself going. The stop paths and StopGuangBo remove that countdown. Init must run before Clear,
 * because Init creates the queue.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.Game;
using com.bribevex.Context.Game.Login;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.Context.Game.GuangBo
{
    public class GuangBoModel : Singleton<GuangBoModel>, IModelSingleton
    {
        private const float _speed = 0.01f;

        private const int MaxInfosCount = 100;

        /// <summary>
        /// Wait passed to DelayAction before the first QueuePlayGuangBo after PlayGuangBo.
        /// </summary>
        private const float FirstGuangBoDelayTime = 5.0f;
        /// <summary>
        /// Added to each notice's countdown: 5 + 3 gives 8. The column hides when 3 remain and the
        /// next notice starts at 0, which leaves a gap with no banner.
        /// </summary>
        private const float GuangBoIntervalTime = 3.0f;
        
        /// <summary>
        /// Created in Init, so calling Clear before Init would fail on a null queue.
        /// </summary>
        public Queue<TopNoticeObject> _topNoticeObject;
        
        public readonly List<GuangBoInfo> DefaultChannelGuangBoInfos = new List<GuangBoInfo>();
        /// <summary>
        /// Position of the next notice. It is saved after each play and restored in Init.
        /// </summary>
        public int DefaultGuangBoInfoIndex = 0;
        /// <summary>
        /// Non-null while a notice is in its countdown; _isPlayingGuangBo reads only this.
        /// </summary>
        private GuangBoInfo _currentPlayingGuangBoInfo;

        /// <summary>
        /// The measured text width is ignored: every notice gets 5 seconds.
        /// </summary>
        public int GuangBoCDTime(int length)
        {
            return 5;
        }
        
        public void Init()
        {
            _topNoticeObject = new Queue<TopNoticeObject>();
            
            // A negative saved value becomes 0. Values past the list end are handled when a notice
            // is picked.
            DefaultGuangBoInfoIndex = Math.Max(0, UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.DefaultGuangBoInfoIndex);
        }
        
        public void Clear()
        {
            DefaultChannelGuangBoInfos.Clear();
            _topNoticeObject.Clear();
            
            TableTemplateClientGuangbo.ClearData();
        }
        
        public void OnLoadData()
        {
            TableTemplateClientGuangbo.InitData();
        }
        
        public void OnHumanLoginBefore()
        {
        }
        
        public void OnHumanLogin()
        {
        }
        
        public void OnHumanLoginAfter()
        {
        }
        
        public void AfterEnterHallScene()
        {
            
        }
        
        public void Tick(float deltaTimeInSecond)
        {
            
        }
        
        /// <summary>
        /// Any active UI on top, the main screen included, gives Main, which keeps the cycle going;
        /// no active UI gives All, which stops it.
        /// </summary>
        private GuangBoDefine.GuangBoChannelType CurrentGuangBoType()
        {
            if (Singleton<UIModel>.Instance.GetTopActiveUI() == null)
            {
                return GuangBoDefine.GuangBoChannelType.All;
            }
            
            return GuangBoDefine.GuangBoChannelType.Main;
        }
        
        private bool _isPlayingGuangBo => _currentPlayingGuangBoInfo != null;

        private void QueuePlayGuangBo()
        {
            // Refuses to start a second notice while one is still counting down.
            if (_isPlayingGuangBo)
            {
                LogManager.LogError("_isPlayingGuangBo->false");
                return;
            }
            
            GameObjectHelper.SetActiveSilent(Singleton<UIModel>.Instance.GuangBoColumn, false);

            var guangBoType = CurrentGuangBoType();
            string content = string.Empty;
            // With Main and an empty list, content stays empty and no notice is set. The timer
            // below is still started, so the list is checked again every 8 seconds.
            if (guangBoType == GuangBoDefine.GuangBoChannelType.Main && DefaultChannelGuangBoInfos.Count != 0)
            {
                // An index past the end, such as a saved 7 with 5 notices, is replaced by a random
                // position instead of being wrapped.
                if (DefaultGuangBoInfoIndex >= DefaultChannelGuangBoInfos.Count)
                {
                    DefaultGuangBoInfoIndex = UnityEngine.Random.Range(0, DefaultChannelGuangBoInfos.Count);
                }
                _currentPlayingGuangBoInfo = DefaultChannelGuangBoInfos[DefaultGuangBoInfoIndex];
                // Skips client notices the player may turn off while the login setting hides them.
                // If every notice is such a one, one pass over the list finds none and the cycle stops.
                int skipped = 0;
                // Example with 3 notices, all hideable: the checks 0<3, 1<3 and 2<3 each move on.
                // The fourth check fails at 3<3 but still bumps skipped to 4, so the test below
                // sees 4 > 3.
                while (!Singleton<LoginModel>.Instance.IsGuangBoShow && 
                       _currentPlayingGuangBoInfo.IsClientGuangBo && 
                       _currentPlayingGuangBoInfo.IsCanControl &&
                       skipped++ < DefaultChannelGuangBoInfos.Count)
                {
                    DefaultGuangBoInfoIndex++;
                    if (DefaultChannelGuangBoInfos.Count == DefaultGuangBoInfoIndex)
                    {
                        DefaultGuangBoInfoIndex = 0;
                    }
                    _currentPlayingGuangBoInfo = DefaultChannelGuangBoInfos[DefaultGuangBoInfoIndex];
                }
                if (skipped > DefaultChannelGuangBoInfos.Count)
                {
                    _currentPlayingGuangBoInfo = null;
                    Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc(this.ToString());
                    return;
                }
                
                content = _currentPlayingGuangBoInfo.Content;
                Singleton<GuangBoSignalManager>.Instance.CommandSignalManager.GuangBoColumnSignal.Dispatch(content);
                // The index can reach Count here. The next call then picks a random notice rather
                // than going back to 0.
                DefaultGuangBoInfoIndex++;
                UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.DefaultGuangBoInfoIndex = DefaultGuangBoInfoIndex;
                UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();
            }
            else if (guangBoType != GuangBoDefine.GuangBoChannelType.Main) 
            {
                // No active UI ends the cycle; only a new PlayGuangBo restarts it.
                _currentPlayingGuangBoInfo = null;
                Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc(this.ToString());
                return;
            }
            
            // Measures the text in SimHei at size 20, then starts the 8-second countdown from the
            // callback.
            StringUtils.GetStrWight(content, "UI/Fonts/SimHei/SimHei", 20, (length) =>
            {
                    Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc(this.ToString(), GuangBoCDTime(length) + GuangBoIntervalTime, (int pTime) =>
                                                            {
                                                                // The current notice is cleared first so the nested
                                                                // QueuePlayGuangBo passes its playing check.
                                                                if (pTime <= 0)
                                                                {
                                                                    _currentPlayingGuangBoInfo = null;
                                                                    QueuePlayGuangBo();
                                                                }

                                                                // pTime is an int, so this fires only at exactly 3,
                                                                // after the 5 seconds of display.
                                                                if (Math.Abs(pTime - GuangBoIntervalTime) < 0.1f)
                                                                {
                                                                    GameObjectHelper.SetActiveSilent(Singleton<UIModel>.Instance.GuangBoColumn, false);
                                                                }
                                                            });
            });
        }

        /// <summary>
        /// Starts the banner; a call while a notice plays just returns.
        /// </summary>
        public void PlayGuangBo()
        {
            if (_isPlayingGuangBo)
            {
                return;
            }
            // Cancels any pending delayed start, so repeated calls within the delay schedule just
            // one.
            ManagerMediator.TaskQueueManager.StopGroup(this.ToString());
            ManagerMediator.TaskQueueManager.DelayAction(QueuePlayGuangBo, FirstGuangBoDelayTime, this.ToString());
        }

        public void StopGuangBo()
        {
            // Clearing this lets a later PlayGuangBo go ahead instead of returning early.
            _currentPlayingGuangBoInfo = null;
            Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc(this.ToString());
            GameObjectHelper.SetActiveSilent(Singleton<UIModel>.Instance.GuangBoColumn, false);
        }
    }
}
