using System;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 一个打开的界面动态特效
    /// </summary>
    public interface IUIDynamicEffectController
    {
        /// <summary>
        /// 特效是否还在显示
        /// </summary>
        bool Active { get; }

        /// <summary>
        /// 创建特效：创建后回调onShow，播放结束销毁前回调onEnd（都可为空）
        /// </summary>
        void Play(Action<GameObject> onShow, Action<GameObject> onEnd);
    }
}
