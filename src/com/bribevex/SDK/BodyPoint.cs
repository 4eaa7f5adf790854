/*
 * Named points on a model: UI height, turret and base parts, effect sockets, buff spots, close-up
 * and look-at targets, and shadow and oil drum positions. No member has an explicit value, so each
 * one equals its declaration index; for example, UI_Height is 0 and FX_Muzzle is 3. Inserting a
 * member in the middle renumbers every member after it.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    public enum BodyPoint
    {
        UI_Height,          //全局值，世界空间浮窗位置
        Part_Turret,        //组件位置，炮塔
        Part_Base,          //组件位置，本体

        FX_Muzzle,
        FX_Center,
        FX_MoveSmoke_L,
        FX_MoveSmoke_R,
        FX_GasVent,
        FX_BulletBorn,
        FX_DeathWeak,
        FX_DeathStrong_1,         //特效的父子节点关系比较复杂，无法用传统方式挂载特效
        FX_DeathStrong_2,
        FX_MuzzleGround,

        Buff_OilBox,

        Buff_Motor,

        CloseUp,          //特写     

        LookAt,       //镜头注视点

        Shadow_Base,        //本体阴影位置
        Shadow_Turret,      //炮塔阴影位置

        Other_OilDrum_Up,       //油桶上部位置
        Other_OilDrum_Down,     //油桶下部位置

    }
}
