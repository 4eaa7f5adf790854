namespace com.bribevex.Common
{
    /// <summary>
    /// Bit flags for what changed on a tank, starting at 1 &lt;&lt; 1 = 2. Several flags can be
    /// ORed together. All is its own bit, 1 &lt;&lt; 10 = 1024.
    /// </summary>
    public enum TankDataType
    {
        Invalid = 0,

        CombatText = 1 << 1,//作战UI中的文字，如“闪电”、“+9”之类

        Destroy = 1 << 2,//处于被毁灭状态
        HP = 1 << 3,//血量变化
        Name = 1 << 4,//当前正在飘字的文本
        State = 1 << 5,//当前坦克当前的状态
        TuiJin = 1 << 6,//当前所处的阶段
        Blindage = 1 << 7,//装甲状态
        ReportAction = 1 << 8,//坦克表演行为
        SelectSkill = 1 << 9,//正在被选中使用的技能
        
        All = 1 << 10,    

    }
}
