/*
 * Ids of text entries, grouped into numeric ranges. General symbols and short labels start at
 * 1000, time unit names at 5200, login and server text at 9500, and prompts for specific game
 * features at 10000. A member's integer is the id used to look up its text, so changing a value
 * points that member at a different entry.
 */
namespace com.bribevex.Common
{
    public enum TextDictType
    {
        Percent = 1000,//%
        Level1 = 1001,//一级荣耀
        Level2 = 1002,//二级荣耀
        Plus = 1003,//谦
        Minus = 1004,// -
        Multiply = 1005,// x
        JingLianLevel = 1006,//精炼阶
        Wearer = 1007,//穿戴者：
        UseItem = 1008,
        ExpPlus = 1009,//经验值
        MessageBoxTitle = 1010,//弹窗标题
        QualityPinJi = 1011,//品级
        /// <summary>
        /// SquareBrackets through RemainTimes have implicit values that follow QualityPinJi = 1011,
        /// so they run from 1012 to 1016. Wan's explicit 1017 then continues without a gap.
        /// </summary>
        SquareBrackets,//[]
        Colon,//：
        JinShengLevel,//进升阶
        JinJieLevel,//进阶阶
        RemainTimes,//剩余副本挑战次数

        Wan = 1017,
        
        /// <summary>
        /// The entries from ChouKaSuccess through Level3 continue the range explicitly, from 1018
        /// to 1027.
        /// </summary>
        ChouKaSuccess = 1018,
        JiNeng = 1019,
        Days = 1020,
        CountDownTime = 1021,//倒计时时间
        ExistMinGanWord = 1022,
        Yi = 1023,
        JinTiao = 1024,
        EveryHour = 1025,//每小时
        Unit = 1026,//单位
        Level3 = 1027,

        /// <summary>
        /// The time unit names run from seconds to years in order, 5200 to 5206, with TimeAgo
        /// following at 5207.
        /// </summary>
        SecondsName = 5200,
        MinuteName = 5201,
        HourName = 5202,
        DayName = 5203,
        WeekName = 5204,
        MonthName = 5205,
        YearName = 5206,
        TimeAgo = 5207,

        /// <summary>
        /// Login and server-selection text begins at 9500 and runs contiguously to 9506.
        /// </summary>
        LoginBanBenXinXi = 9500,//登录界面右上角的版本信息
        LoginMoRenFuWuQiMingCheng = 9501,//默认服务器名称
        ServerWithZone = 9502,//带【】区的服务器
        LoginChooseServerTip = 9503,//选择服务器
        BuyAready = 9504,
        Yuan = 9505,
        CurrentServerNoOpen = 9506,
        /// <summary>
        /// Every id from here on has an explicit value, and together they run without gaps from
        /// 10000 to 10061. A new entry placed between them needs a value that none of them already
        /// uses.
        /// </summary>
        LevelCount = 10000,//关卡数量
        BuyPrice = 10001,//关卡售价固定等于关卡数量
        GoldNoEnough = 10002,//金币不足，无法购买
        DontPassAllLevel = 10003,//为通关所有关卡
        RestartCurrentLevel = 10004,//重新挑战当前关卡
        LookVideoGetTiLi = 10005,//观看视频换取体力
        TiLiUseUp = 10006,//体力已耗尽
        TiLiFull = 10007,
        LookVideoGetTiLiHint = 10008,//观看短视频获得体力
        GetTiLi = 10009,//观看短视频可获得10点体力
        FinishLevel = 10010,//通关5个关卡
        TiLiAlreadyFull = 10011,//体力已满，无法获得更多
        AlreadyFull = 10012,//已满20/0，无法获得更多
        GetRedPacketCondition = 10013,//开启关卡宝箱
        DontDeblockingCell = 10014,//未解锁关卡宝箱

        XiuWeiTiSheng = 10015,//修为提升，提升战力
        JingJieTiSheng = 10016,//境界提升，修为上限提升
        XunXian = 10017,//寻仙
        NoEnoughTiShengXiuWei = 10018,
        NoEnoughTiShengJingJie = 10019,
        NoEnoughXunXian = 10020,//寻仙币不足
        XianJing = 10021,
        XiuWei = 10022,//，修为
        BackHomeCanTiShengXiuWei = 10023,
        BackHomeCanXunXian = 10024,
        BackHomeCanTiShengJingJie = 10025,//监狱中醒来，可进行境界提升
        HuoDe = 10026,//获得： 
        JieJiaoXianYou = 10027,//结交仙友，赢得好感度
        IdiomNoExplainHint = 10028,//挑战结束，本次挑战没有解释内容
        IdiomDontUseHint = 10029,//本次挑战没有成语填空提示
        IdiomTiaoZhanTime = 10030,//挑战次数
        IdiomXiuLianTi = 10031,
        IdiomXiuLianTimes = 10032,
        IdiomXiuLianAnswer = 10033,
        IdiomOk = 10034,
        IdiomRestart = 10035,
        IdiomExplain = 10036,
        IdiomSource = 10037,
        IdiomDianGu = 10038,//典故

        AntiAddictionTip = 10039,//绿色接龙提示文本
        DaAn = 10040,//答案：

        GoldNUM = 10041,
        UnlockLevelNUM = 10042,
        TableName = 10043,
        TurnTip = 10044,//转盘说明

        CurMoney = 10045,
        UpdateVersion = 10046,//更新提示需更新版本
        PhoneRedPacketExchangeTips = 10047,//有待核取的红包将会在绿色接龙进度兑换时自动发放给玩家
        PhoneProgressExchangeDes = 10048,
        PhoneReceivedTitle = 10049,//已领取
        PhoneResidueDegreeTitle = 10050,//剩余刮碎片次数
        PhoneFragmentNotEnoughDes = 10051,//您还不满足碎片兑换条件，请继续完成中奖转盘玩法
        PhoneExchangeTips = 10052,//星星币积攒利器，还能兑换好礼！
        PhoneNotLuckNumDes = 10053,//完成更多中奖转盘玩法可获得更多刮奖次数！
        PhoneFreeLuckNumTitle = 10054,//今日免费次数
        PhoneGetMoreLuckNumTitle = 10055,//获取更多次数
        PhoneVideoTaskDes = 10056,//今日任务：观看一次视频广告
        PhoneOpenRedPacketNumTaskDes = 10057,//今日任务：完成一次中奖转盘玩法，最多1次
        PhoneButtonReceiveTitle = 10058,
        PhoneButtonNotCompleteTitle = 10059,
        PhoneButtonCompleteTitle = 10060,
        PhoneVideoLuckTitle = 10061,//观看小组件视频，获得刮奖币，是否前往
    }
}
