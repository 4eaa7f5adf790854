// Stand-in for DG.Tweening.Ease, LoopType and RotateMode (DOTween library): the option enums of the tween replacement.
namespace DG.Tweening
{
    /// <summary>Easing curves the scripts use; each has its formula in EaseManager.</summary>
    public enum Ease
    {
        Linear,
        InSine,
        OutQuad,
        OutQuint,
        InBack,
        OutBack,
    }

    /// <summary>How a looping tween starts its next loop.</summary>
    public enum LoopType
    {
        /// <summary>Each loop starts again from the start value.</summary>
        Restart,
        /// <summary>Odd loops play backwards.</summary>
        Yoyo,
    }

    /// <summary>How DORotate reads its end value.</summary>
    public enum RotateMode
    {
        /// <summary>Shortest way to the end angles (never more than 180 degrees per axis).</summary>
        Fast,
        /// <summary>The end value is added as a rotation around the object's own axes.</summary>
        LocalAxisAdd,
    }
}
