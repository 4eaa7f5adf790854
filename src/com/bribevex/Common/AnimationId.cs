/*
 * Identifies animations by integer.
 */
namespace com.bribevex.Common
{
    public enum AnimationId
    {
        Stand = 0,
        Walk = 1,
        Attack = 2,
        Attack_CloseUp = 3,
        Attack_Skill = 4,
        Hit_1 = 5,
        Hit_2 = 6,
        DeathWeak = 7,
        DeathStrong = 8,
        AddEnergy = 9,
        Stop = 10,
        Turn = 11,
        /// <summary>
        /// From here on the values are implicit and continue after Turn = 11, so ChouKa_XiYou is 12
        /// and Attack_ZhuiJi is 16.
        /// </summary>
        ChouKa_XiYou,
        ChouKa_ZhanShi,
        DeathStand,
        Walk_ZhuiJi,
        Attack_ZhuiJi,
    }
}
