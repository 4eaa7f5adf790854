/*
 * Holds boss battle tuning constants as plain int fields: scene and monster setup, reward items
 * and random reward IDs, revive time, the money-robbing event, box opening timing, boss weakening
 * and growth caps, and ranking size. It has no logic. Units follow the field comments, such as
 * seconds for revive and box times, milliseconds for the robbing interval, and parts per ten
 * thousand for the item probability, where 2500 means 25%.
 */
namespace com.bribevex.Common
{
    public class BossMaginotConstantsConfig : JsonData
    {
        //战斗场景ID
        public int BATTLE_SCENE_ID;
        //战斗奖励道具ID
        public int BATTLE_REWARD_ITEM_ID;
        //战斗奖励道具数量
        public int BATTLE_REWARD_ITEM_COUNT;
        //战斗奖励声望值
        public int BATTLE_REWARD_SHENG_WANG;
        //boss怪物ID
        public int BOSS_MONSTER_ID;
        //位置
        public int MONSTER_POSITION;
        //怪物等级
        public int MONSTER_INIT_LEVEL;
        //怪物星级
        public int MONSTER_STAR_LEVEL;
        //击杀boss奖励随机ID
        public int KILL_BOSS_GIVE_RANDOM_ID;
        //玩家复活时间(单位秒)
        public int PLAYER_REVIVE_TIME;
        //击杀奖励钻石数
        public int BOSS_DIE_REWARD_DIAMOND;
        //击杀奖励-发送随机奖励ID
        public int BOSS_DIE_REWARD_GIVE_RANDOM_ID;
        //间隔时间（毫秒）
        public int ROB_MONEY_TIME;
        //次数
        public int ROB_MONEY_COUNT;
        //零钱范围
        public int ROB_MONEY_MIN;
        /// <summary>
        /// Upper end of the range whose lower end is ROB_MONEY_MIN.
        /// </summary>
        public int ROB_MONEY_MAX;
        //砸金蛋获得的道具ID
        public int ROB_MONEY_ITEM_ID;
        //道具数
        public int ROB_MONEY_ITEM_COUNT;
        //概率（万分比）
        public int ROB_MONEY_ITEM_PROBABILITY;
        //开宝箱基础时间差（秒）
        public int OPEN_BOX_BASIC_TIME;
        //开宝箱奖励随机ID
        public int OPEN_BOX_GIVE_RANDOM_ID;
        //boss削弱层数
        public int BOSS_WEAKEN_LEVEL;
        //boss成长最大层数
        public int BOSS_GROW_MAX_LEVEL;
        //boss战排行榜保留排名用户个数（所有人都会置为0）
        public int BOSS_RANK_MAX_PLAYER;
        //离线战报带来伤害统计奖励
        public int OFFLINE_BATTLE_REWARD_COUNT;
        //宝箱开启展示的武将品阶
        public int OPEN_BOX_REWARD_SHOW_PINJI;
    }
}
