/*
 * Enumerates hit point kinds and the ways an effect is placed: bound to or following a body point,
 * spawned at one, bound to a transform, or spawned in the world.
 */
namespace com.bribevex.SDK
{
    public enum HitPoint
    {
        AP_MissGround = 0,  //穿甲弹未命中地面点
        AP_Hit_1,           //穿甲弹命中点类型1（硬击）
        AP_Hit_2,           //穿甲弹命中点类型2（软击）
        AP_MissSky,         //穿甲弹未命中天空点
        JiaoFei_Hit_1,
        JiaoFei_Hit_2,
    }

    public enum EffectType
    {
        BindToBodyPoint = 0,
        FollowBodyPoint = 1,
        BornInBodyPoint = 2,
        BindToTransform = 3,
        BornInWorld = 4,
    }
}
