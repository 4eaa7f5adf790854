// Stand-in for UnityEngine.EventSystems.UIBehaviour (Unity UI): base MonoBehaviour of the UI components.
namespace UnityEngine.EventSystems
{
    /// <summary>MonoBehaviour whose messages are protected virtual, so UI components override them.</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        /// <summary>True while the component is enabled on an active object.</summary>
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }
}
