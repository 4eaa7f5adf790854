/// <summary>
/// Lists the named countdown slots. The timer managers key a timer by the member's name from
/// ToString, so renaming a member changes its key, and the numbers play no part in that.
/// </summary>
public class CountDownTimeDefine
{
  public enum CountDownType
  {
    DrawCardZiTank = 0,
    DrawCardHotTankBatch = 1,
    DrawCardHotTankFreeTimes = 2,
    DrawCardRedTankBatch = 3,
    DrawCardRedTankFreeTimes = 4,
    HaoYouRecommendRefreshTimes = 5,
    HumanAutoRecoveryPropTiLi = 6,
    HumanAutoRecoveryPropNaiLi = 7,
    HumanAutoRecoveryPropTiaoZhanCiShu = 8,
    ZhanKuangInfo = 9,
    OtherZhanKuangInfo = 10,
    NoBattleEndTime = 11,
    YouTianBox = 12,
    HallTankMove = 13,
    CenterCityAutoBuildTime = 14,
    XianShiZhuanHuan = 15,
    XianShiShenZhuang = 16,
    WorldMapZhenYingZhanTime = 17,
    WorldMapJunTuanZhanTime = 18,
  }
}
