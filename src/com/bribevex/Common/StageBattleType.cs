/*
 * Battle mode: PvE campaign as 0, PvP as 1.
 */
namespace com.bribevex.Common
{
    public enum StageBattleType
    {
        Pve = 0,//战役模式
        Pvp = 1,//PVP模式
    }
}
