/*
 * Gathers client-side tuning values on a JsonData subclass. These cover stage scroll width, tank
 * shader speed rate, and shadow resource paths for each side and time of day. They also cover
 * arena rank layout, hall camera and tank timings, story and draw-card timings, and assorted IDs
 * and VIP limits. Only HallCameraAmendFieldOfView computes anything: it adjusts the stored field
 * of view by the screen ratio difference read through ManagerMediator.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    [Serializable]
    public class ClientGameConfig : JsonData
    {
        //关卡滚动ScrollView Content宽持宽
        public float StageScrollViewContentExtraWidth;

        //tank 移动速度 shader value 比率
        public float TankSpeedShaderValueRate;

        // 阴影资源路径
        // 车身阴影资源
        public string TankBaseAttackMorningShadowResourcePath;
        // 炮身阴影资源
        public string TankTurretAttackMorningShadowResourcePath;
        // 车身阴影资源
        public string TankBaseAttackNoonShadowResourcePath;
        // 炮身阴影资源
        public string TankTurretAttackNoonShadowResourcePath;
        // 车身阴影资源
        public string TankBaseAttackDuskShadowResourcePath;
        // 炮身阴影资源
        public string TankTurretAttackDuskShadowResourcePath;

        // 车身阴影资源
        public string TankBaseDefendMorningShadowResourcePath;
        // 炮身阴影资源
        public string TankTurretDefendMorningShadowResourcePath;
        // 车身阴影资源
        public string TankBaseDefendNoonShadowResourcePath;
        // 炮身阴影资源
        public string TankTurretDefendNoonShadowResourcePath;
        // 车身阴影资源
        public string TankBaseDefendDuskShadowResourcePath;
        // 炮身阴影资源
        public string TankTurretDefendDuskShadowResourcePath;

        //斗技场位置
        public Vector2 ArenaRankPosFirst;
        /// <summary>
        /// Integer size paired with the Vector2 start position ArenaRankPosFirst above.
        /// </summary>
        public int ArenaRankPosWidth;
        public int ArenaRankPosHight;

        public float BattleReportMinSendIntervalTime;
        public float ModelHeadHeightOffset;
        public Vector2 ModelHeadUIIgnorePositionOffset;
        public Vector2 ModelHeadUpCombatUIOffset;

        public bool EnableBeginnerGuide;

        //登录界面和大厅界面分别用以上两个界面的路径
        public string LoginAndHallFlagPath;

        /// <summary>
        /// 大厅默认坦克
        /// </summary>
        public int[] DefaultHallTankTemplateIds;

        /// <summary>
        /// 专精坦克（V4.5.2）
        /// </summary>
        public List<int> DefaultZhuanJingTankTemplateIds;

        public int DefaultTankJinJieLevel;
        public int DefaultShowTuZhuangTemplateId;
        /// <summary>
        /// Hall camera swipe speed and move time, followed by the base field of view that
        /// HallCameraAmendFieldOfView adjusts.
        /// </summary>
        public float HallCameraSwipeSpeedRate;
        public float HallCameraSwipeMoveTime;
        public float HallCameraFieldOfView;
        /// <summary>
        /// Adds ten times ManagerMediator.ScreenDevice.ScreenRatioDiff to HallCameraFieldOfView on
        /// each read; for example, 60 with a difference of 0.2 gives 62, and a negative difference
        /// narrows the view.
        /// </summary>
        public float HallCameraAmendFieldOfView
        {
            get
            {
                return this.HallCameraFieldOfView + ManagerMediator.ScreenDevice.ScreenRatioDiff * 10.0f;
            }
        }

        public float UITankMoveSpeed;
        public float HallTankAppearTime;
        public float HallTankMoveTime;
        public float DrawCardTankMoveTime;
        public float DrawCardTankMoveToStopPointTime;
        public float DrawCardTankStayTime;
        public float StoryOnePlayDelayTime;
        public float StoryOnePlayTime;
        public float StoryOnePlayStayTime;
        public float JiaoFeiRewardShowTime;

        //阵容界面坦克朝上时
        public float TankArrayTankRotationSpeed;
        public float WorldMapZoomSensitivity;
        public int FirstBattlePlayRoundId;
        public int MingJiangBoxId;
        public int GlodBoxKeyId;
        public int SkipVipLimit;
        public int ShiLianSkipVipLimit;
        public int RequestTickTime;
    }
}
