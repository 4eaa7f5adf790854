// Stand-in for DG.Tweening.Core.DOTweenComponent (DOTween library): the behaviour on the "[DOTween]" object that runs the tweens each frame.
using UnityEngine;

namespace DG.Tweening.Core
{
    /// <summary>Calls DOTween.Tick with the frame's scaled delta time during Update.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Tick(Time.deltaTime);
        }
    }
}
