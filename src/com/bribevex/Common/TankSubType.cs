using UnityEngine;
using DataPacker;

namespace com.bribevex.Common
{
    /// <summary>
    /// Tank kinds 0 to 4, and Count = 5 can size per-type arrays. New kinds go before Count.
    /// </summary>
    public enum TankSubType
    {
        Invalid = -1,           //无效
        HeavyTank = 0,      //重坦
        MediumTank,         //中坦
        LightTank,          //轻坦
        TankDestroyer,          //坦歼
        SelfPropelledGun,       //自走炮
        Count,            //坦克类型数量
    }
}
