/*
 * Second-level skill categories. The members after YiDongSheJi count up implicitly from 0, so
 * Count is 5, the number of real categories.
 */
using UnityEngine;
using DataPacker;

namespace com.bribevex.Common
{
    public enum TankSkillSecondClass
    {
        Invalid = -1,           //无效
        YiDongSheJi = 0,        //移动射击
        JingZhiSheJi,           //精致射击
        RaoHouSheJi,            //扰后射击
        YinCangZhuangTian,      //隐藏装填
        MiaoZhunZhuangTian,     //瞄准装填
        Count,                  //类型数量
    }
}
