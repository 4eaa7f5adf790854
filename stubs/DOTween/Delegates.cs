// Stand-in for DG.Tweening.TweenCallback and DG.Tweening.Core.DOGetter/DOSetter (DOTween library): callback and accessor delegates.
namespace DG.Tweening
{
    public delegate void TweenCallback();
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}
