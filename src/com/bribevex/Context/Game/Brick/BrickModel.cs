/*
 * Wraps the role save as the brick game's model: most properties read straight through to
 * RoleSetting, and each Save method writes its field and then calls SaveRole at once. Score,
 * progress and item changes also dispatch the matching BrickSignalManager view signal so panels
 * redraw. Level-ups are worked out in SavePrgress, which then opens the level-up UI. The red
 * packet check is one looping task group that is always stopped before it is restarted, and
 * deferred actions wait in a queue until DoNextAction runs them.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.RedPacket;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// 砖块玩法数据：进度、分数、皮肤、道具都存放在角色存档(RoleSetting)中，修改后立即保存；
    /// 另外负责红包检查计时和升级界面关闭后的待执行动作。
    /// </summary>
    public class BrickModel : Singleton<BrickModel>, IModelSingleton
    {
        /// <summary>
        /// 定时检查红包的任务组名
        /// </summary>
        private const string CheckRedPackageGroup = "BrickCheckRedPackage";

        /// <summary>
        /// Actions run first in, first out, one per DoNextAction call; Clear empties the queue.
        /// </summary>
        private readonly Queue<Action> _actionList = new Queue<Action>();

        /// <summary>
        /// This is read on every access, so the model always works on the role that GameRecord
        /// holds at that moment.
        /// </summary>
        private RoleSetting Role
        {
            get { return ManagerMediator.GameRecord.Role; }
        }

        /// <summary>
        /// OnLoadData 结束后为 true，BrickStartCommand 等待它
        /// </summary>
        public bool IsLoaded;

        /// <summary>
        /// 关卡升级过程中不能切换桌面
        /// </summary>
        public bool bCanChangeTable = true;

        public bool IsLevelUpGetRed;
        public bool IsTurnGetRed;
        public long LastGetRedPacketTime;
        public long LastClickRedOpenTime;
        public bool IsNeedShowNative;

        /// <summary>
        /// 每个桌面(text_dict TableName 的一个标题)解锁所需的等级
        /// </summary>
        public List<int> UnlockTable { get; private set; }

        /// <summary>
        /// The setter only writes the role; SaveStage is the variant that also saves.
        /// </summary>
        public int Stage
        {
            get { return Role.Stage; }
            set { Role.Stage = value; }
        }

        public List<int> BallDatas
        {
            get { return Role.BallDatas; }
        }

        public bool First
        {
            get { return Role.First; }
        }

        public int Level
        {
            get { return Role.Level; }
        }

        public int Progress
        {
            get { return Role.Progress; }
        }

        public int CurrentScore
        {
            get { return Role.CurrentScore; }
        }

        public int HighScore
        {
            get { return Role.HighScore; }
        }

        public int SelectTable
        {
            get { return Role.SelectTable; }
        }

        public List<int> HaveTable
        {
            get { return Role.HaveTable; }
        }

        public int SelectBall
        {
            get { return Role.SelectBall; }
        }

        public List<int> HaveBall
        {
            get { return Role.HaveBall; }
        }

        public int Gold
        {
            get { return Role.Gold; }
        }

        public int ColorBall
        {
            get { return Role.ColorBall; }
        }

        public int Boom
        {
            get { return Role.Boom; }
        }

        public int RedPackChip
        {
            get { return Role.RedPackChip; }
        }

        public int PhoneChip
        {
            get { return Role.PhoneChip; }
        }

        public int RemainTimesTurntable
        {
            get { return Role.RemainTimesTurntable; }
            // Each assignment saves at once, so even a decrement with -- writes the role.
            set
            {
                Role.RemainTimesTurntable = value;
                SaveData();
            }
        }

        public void Init()
        {
        }

        public void Clear()
        {
            // Only the action queue is cleared; flags, times and role data stay as they are.
            _actionList.Clear();
        }

        /// <summary>
        /// 新存档的等级和关卡从1开始；解锁表按桌面标题个数生成：第一个桌面1级，之后每5级一个。
        /// </summary>
        public void OnLoadData()
        {
            if (Role.Level < 1)
            {
                Role.Level = 1;
            }
            if (Role.Stage < 1)
            {
                Role.Stage = 1;
            }
            // The list is rebuilt on every call rather than appended to, with 1 + i * 5 per
            // comma-separated title, so three titles give [1, 6, 11].
            var tables = ManagerMediator.TextDict.GetString(TextDictType.TableName).Split(',');
            UnlockTable = new List<int>();
            for (int i = 0; i < tables.Length; i++)
            {
                UnlockTable.Add(1 + i * 5);
            }
            // This is set last, so anything waiting on IsLoaded finds UnlockTable already filled
            // and Level and Stage at least 1.
            IsLoaded = true;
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

        public void SaveData()
        {
            ManagerMediator.GameRecord.SaveRole();
        }

        public void SaveStage(int stage)
        {
            Stage = stage;
            SaveData();
        }

        public void SetNotFirst()
        {
            Role.First = false;
            SaveData();
        }

        public void ResetBallData()
        {
            // Clears the stored list in place without calling SaveData.
            Role.BallDatas.Clear();
        }

        public void SaveBallData(List<int> ballDatas)
        {
            Role.BallDatas = ballDatas;
            SaveData();
        }

        /// <summary>
        /// 新的一局：分数、棋盘和关卡重置，等级、道具和皮肤保留
        /// </summary>
        public void ResetData()
        {
            Role.CurrentScore = 0;
            Role.Stage = 1;
            Role.BallDatas.Clear();
            SaveData();
            // The score signal fires after saving, so the panel reads the reset score.
            Singleton<BrickSignalManager>.Instance.ViewSignalManager.BallSetPanelScoreSignal.Dispatch();
        }

        public void SaveScore(int score)
        {
            Role.CurrentScore += score;
            // The high score only ever rises. With a high of 100 and a current score of 90, adding
            // 20 makes both 110, while adding 5 leaves the high at 100.
            Role.HighScore = Math.Max(Role.HighScore, Role.CurrentScore);
            SaveData();
            Singleton<BrickSignalManager>.Instance.ViewSignalManager.BallSetPanelScoreSignal.Dispatch();
        }

        /// <summary>
        /// 当前等级升级所需的合成次数
        /// </summary>
        public int GetLevelBallExp()
        {
            // Level 1 needs 20, level 2 needs 30, and each further level needs 10 more.
            return 10 + Level * 10;
        }

        /// <summary>
        /// 保存进度；满了就升级（多余的进度带到下一级）并打开升级界面
        /// </summary>
        public void SavePrgress(int progress)
        {
            bool isLevelUp = false;
            Role.Progress = progress;
            // A loop rather than a single check, so one call can cross several levels. At level 1,
            // a progress of 45 pays 20 to reach level 2 and leaves 25, which is under the 30 that
            // level 2 needs.
            while (Role.Progress >= GetLevelBallExp())
            {
                // GetLevelBallExp is read before Level++, so each step subtracts the cost of the
                // level being left.
                Role.Progress -= GetLevelBallExp();
                Role.Level++;
                isLevelUp = true;
            }
            SaveData();
            Singleton<BrickSignalManager>.Instance.ViewSignalManager.BallSetPanelProgressSignal.Dispatch();
            if (isLevelUp)
            {
                // The level-up UI is opened once per call, however many levels were gained.
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.BrickLevelUp });
            }
        }

        public void SaveSelectTable(int index)
        {
            Role.SelectTable = index;
            SaveData();
        }

        public void SaveHaveTable(int index)
        {
            // Duplicates are skipped, but SaveData runs either way.
            if (!Role.HaveTable.Contains(index))
            {
                Role.HaveTable.Add(index);
            }
            SaveData();
        }

        public void SaveSelectBall(int index)
        {
            Role.SelectBall = index;
            SaveData();
        }

        /// <summary>
        /// 道具增减：1 金币，3 彩球，4 炸弹
        /// </summary>
        public void AddItem(int itemId, int count)
        {
            // Ids 5 and 6 add to RedPackChip and PhoneChip. Any other id changes nothing, yet the
            // role is still saved and the coin signal still fires. A negative count subtracts.
            switch (itemId)
            {
                case 1:
                    Role.Gold += count;
                    break;
                case 3:
                    Role.ColorBall += count;
                    break;
                case 4:
                    Role.Boom += count;
                    break;
                case 5:
                    Role.RedPackChip += count;
                    break;
                case 6:
                    Role.PhoneChip += count;
                    break;
            }
            SaveData();
            Singleton<BrickSignalManager>.Instance.ViewSignalManager.BallSetPanelCoinSignal.Dispatch();
        }

        /// <summary>
        /// 重新开始定时检查红包，间隔为 AppInfoConfig.GetAppRedTime() 秒（每次重新读取）
        /// </summary>
        public void RestartCheckRedPackageTime()
        {
            // Stopping the group first keeps only one check loop alive, so calling this twice does
            // not double the checks.
            StopCheckRedPackage();
            // Every check runs under CheckRedPackageGroup, which is the only handle
            // StopCheckRedPackage uses to end them.
            ManagerMediator.TaskQueueManager.LoopAction(() => RedPacketManager.Instance.CheckRedPacket(),
                () => ConfigManager.AppInfoConfig.GetAppRedTime(), false, CheckRedPackageGroup);
        }

        public void StopCheckRedPackage()
        {
            ManagerMediator.TaskQueueManager.StopGroup(CheckRedPackageGroup);
        }

        /// <summary>
        /// 待领取的红包弹窗关闭后，重新计时
        /// </summary>
        public void RestartWaitOpenCheckRedPackageTime()
        {
            // This only delegates to RestartCheckRedPackageTime, with no other steps.
            RestartCheckRedPackageTime();
        }

        /// <summary>
        /// 点开红包弹窗时，检查计时从现在重新开始
        /// </summary>
        public void OpenRedPackageRestartTime()
        {
            RestartCheckRedPackageTime();
        }

        /// <summary>
        /// 红包弹窗未打开就被关闭；没有地方用到关闭次数
        /// </summary>
        public void AddCloseOpenTime()
        {
        }

        /// <summary>
        /// 服务器没有随机到红包：检查循环照常继续，到下个间隔再请求
        /// </summary>
        public void NoRedPackCheck()
        {
            LogManager.Log("NoRedPackCheck");
        }

        /// <summary>
        /// 红包砖块合成后弹出红包
        /// </summary>
        public void BoomShowRedPacket()
        {
            RedPacketManager.Instance.GetADHandler(true);
        }

        public void AddActionToList(Action action)
        {
            _actionList.Enqueue(action);
        }

        /// <summary>
        /// 执行排队的下一个动作（升级界面关闭时调用）
        /// </summary>
        public void DoNextAction()
        {
            // With an empty queue this does nothing.
            if (_actionList.Count > 0)
            {
                // The action is dequeued before it is invoked, so an action that queues another
                // one or calls DoNextAction again no longer finds itself at the head.
                _actionList.Dequeue()();
            }
        }

        /// <summary>
        /// 请求在 posY 处显示原生广告（由广告SDK读取 IsNeedShowNative）
        /// </summary>
        public void ShowNative(int posY)
        {
            IsNeedShowNative = true;
        }
    }
}
