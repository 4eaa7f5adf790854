using UnityEngine;
using DataPacker;

namespace com.bribevex.Common
{
    /// <summary>
    /// Count = 9 is the number of first-class skill kinds, usable as an array length. Invalid is
    /// -1.
    /// </summary>
    public enum TankSkillFirstClass
    {
        Invalid = -1,       //无效
        TuiJin = 0,         //推进
        SheJi = 1,          //射击
        ZhuangTian = 2,     //装填
        MiaoZhunZhuanXiang = 3,     //瞄准转向
        ChongZhuang = 4,           //冲撞
        YanHu = 5,         //掩护
        YinCang = 6,        //隐藏
        YanTi = 7,          //延缓体
        XiuLi = 8,          //修理
        Count = 9,          //类型数量
    }
}
