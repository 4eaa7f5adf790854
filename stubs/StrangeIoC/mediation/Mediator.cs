// Replacement for StrangeIoC (strange.extensions.mediation.impl): Mediator, the behaviour that joins a view to its context.
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    /// <summary>
    /// Added to the view's GameObject and injected (with the view) when the view registers;
    /// OnRemove runs when the view is destroyed.
    /// </summary>
    public class Mediator : MonoBehaviour
    {
        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }
}
