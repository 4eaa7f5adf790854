// Stand-in for DG.Tweening.Ease, LoopType and RotateMode (DOTween library): the option enums of the tween replacement.
namespace DG.Tweening
{
    /// <summary>Easing curves; every name has its real formula in EaseManager (the Flash family runs linear).</summary>
    public enum Ease
    {
        Unset,
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InOutQuad,
        InCubic,
        OutCubic,
        InOutCubic,
        InQuart,
        OutQuart,
        InOutQuart,
        InQuint,
        OutQuint,
        InOutQuint,
        InExpo,
        OutExpo,
        InOutExpo,
        InCirc,
        OutCirc,
        InOutCirc,
        InElastic,
        OutElastic,
        InOutElastic,
        InBack,
        OutBack,
        InOutBack,
        InBounce,
        OutBounce,
        InOutBounce,
    }

    /// <summary>How a looping tween starts its next loop.</summary>
    public enum LoopType
    {
        /// <summary>Each loop starts again from the start value.</summary>
        Restart,
        /// <summary>Odd loops play backwards.</summary>
        Yoyo,
        /// <summary>Each loop continues from where the previous one ended.</summary>
        Incremental,
    }

    /// <summary>How DORotate reads its end value.</summary>
    public enum RotateMode
    {
        /// <summary>Shortest way to the end angles (never more than 180 degrees per axis).</summary>
        Fast,
        /// <summary>From the start angles to the end angles as written.</summary>
        FastBeyond360,
        /// <summary>The end value is added as a rotation around the world axes.</summary>
        WorldAxisAdd,
        /// <summary>The end value is added as a rotation around the object's own axes.</summary>
        LocalAxisAdd,
    }
}
