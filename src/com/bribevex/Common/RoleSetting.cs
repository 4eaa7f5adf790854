/*
 * Holds one role's persisted progress, currencies, inventory and reward counters as public fields.
 * GameRecord serializes the object to JSON under the role id, and it is restored from the same
 * key. A new object starts with ServerId -1 and First true, and HaveBall, HaveTableIcon and
 * HaveTable each start holding item 0. BallDatas starts empty. Because SelectBall, SelectTableIcon
 * and SelectTable default to 0, a role with no stored data both owns and has selected item 0 in
 * each category. Every other int and long field starts at 0 and every other flag at false.
 * GameRecord replaces the whole object with these defaults whenever no stored entry exists for the
 * role id.
 */
using System;
using System.Collections.Generic;
using ADFrameWork;

namespace com.bribevex.Common
{
    /// <summary>
    /// 角色设置
    /// </summary>
    public class RoleSetting : JsonData
    {

        /// <summary>
        /// 服务器ID
        /// </summary>
        public int ServerId=-1;

        /// <summary>
        /// 是否是服务器上第一次登录
        /// </summary>
        public bool First=true;

        /// <summary>
        /// 等级
        /// </summary>
        public int Level;

        /// <summary>
        /// 关卡
        /// </summary>
        public int Stage;

        /// <summary>
        /// 当前关卡进度
        /// </summary>
        public int Progress;

        /// <summary>
        /// 当前已经过了几个大关
        /// </summary>
        public int CurrentNum;

        /// <summary>
        /// 最高分数
        /// </summary>
        public int HighScore;

        /// <summary>
        /// 当前分数
        /// </summary>
        public int CurrentScore;

        /// <summary>
        /// 存储固定扩展球数据
        /// </summary>
        public List<int> BallDatas = new List<int>();

        /// <summary>
        /// 游戏币
        /// </summary>
        public int Gold;

        /// <summary>
        /// 拥有的球，从升级或抽取中获得
        /// </summary>
        public List<int> HaveBall = new List<int>() { 0 };

        /// <summary>
        /// 拥有的桶，从升级或抽取中获得
        /// </summary>
        public List<int> HaveTableIcon = new List<int>() { 0 };

        /// <summary>
        /// 选择的球
        /// </summary>
        public int SelectBall;

        /// <summary>
        /// 选择的桶
        /// </summary>
        public int SelectTableIcon;

        /// <summary>
        /// 拥有的平台，从升级或抽取中获得
        /// </summary>
        public List<int> HaveTable = new List<int>() { 0 };

        /// <summary>
        /// 选择的平台
        /// </summary>
        public int SelectTable;

        /// <summary>
        /// 是否已经领取过下次发针红包
        /// </summary>
        public bool FirstRedPacketIsGet;

        /// <summary>
        /// 上次领取转盘红包时间
        /// </summary>
        public long LastTimeTurntable;

        /// <summary>
        /// 上一次获得奖励弹层
        /// </summary>
        public int PromotePopupId;

        /// <summary>
        /// 剩余转盘次数
        /// </summary>
        public int RemainTimesTurntable;

        /// <summary>
        /// 是否有新手引导后的第一次转盘
        /// </summary>
        public bool BeginnerGuidFirstLevel;

        /// <summary>
        /// 新手引导抽奖次数
        /// </summary>
        public int TurntableTimes;

        /// <summary>
        /// 新手引导抽奖获得奖励次数
        /// </summary>
        public int TurntableRewardTimes;

        /// <summary>
        /// Stored like the other int counters, starting at 0 for a role with no saved data.
        /// </summary>
        public int ColorBall;
        public int Boom;

        /// <summary>
        /// 红包碎片、手机碎片数量（手机抽奖所得）
        /// </summary>
        public int RedPackChip;
        /// <summary>
        /// Shares the comment above with RedPackChip and is persisted the same way.
        /// </summary>
        public int PhoneChip;

        /// <summary>
        /// 最大的红包领取数量
        /// </summary>
        public int MaxRedTimes;

        /// <summary>
        /// 是否有随机奖励
        /// </summary>
        public bool HasRandomReward;

        /// <summary>
        /// 随机奖励id
        /// </summary>
        public int RandomRewardItemId;

        /// <summary>
        /// 默认广播第几条
        /// </summary>
        public int DefaultGuangBoInfoIndex;

        /// <summary>
        /// 观看视频次数
        /// </summary>
        public int ShowVideoCount;

        /// <summary>
        /// 系统打开红包次数
        /// </summary>
        public int OpenRedPacketCount;

        /// <summary>
        /// 上一次请求抽奖时间
        /// </summary>
        public long LastGetChouJiangTime;

        /// <summary>
        /// 是否已经同意过协议
        /// </summary>
        public bool HaveAgreement;
    }
}
