using com.bribevex.Common;
using com.bribevex.Context.Game.Brick;

namespace com.bribevex.Context.Game.Activity
{
    /// <summary>
    /// 手机抽奖数据：每天一次免费抽奖，另有 HaveChouJiangTimes 次。
    /// </summary>
    public class ActivityModel : Singleton<ActivityModel>, IModelSingleton
    {
        /// <summary>
        /// Time (ms) of the last free draw, kept in the role record (RoleSetting.LastGetChouJiangTime).
        /// </summary>
        public long phoneSignMs
        {
            get { return ManagerMediator.GameRecord.Role.LastGetChouJiangTime; }
            set
            {
                ManagerMediator.GameRecord.Role.LastGetChouJiangTime = value;
                ManagerMediator.GameRecord.SaveRole();
            }
        }

        /// <summary>
        /// Draws granted besides the free one; the role record has no field for them, so they
        /// last for the session.
        /// </summary>
        public int HaveChouJiangTimes { get; set; }

        /// <summary>
        /// Called once the red packet server answered: the phone button shows the draws left.
        /// </summary>
        public void InitMessage()
        {
            Singleton<BrickSignalManager>.Instance.ViewSignalManager.PhoneRewardSignal.Dispatch();
        }

        public void Init()
        {
        }

        public void Clear()
        {
        }

        public void OnLoadData()
        {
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
    }
}
