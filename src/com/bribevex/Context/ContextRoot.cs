using UnityEngine;

namespace com.bribevex.Context
{
    /// <summary>
    /// Behaviour that holds a context; the derived root creates the context in Awake.
    /// </summary>
    public class ContextRoot<TRoot, TContext> : MonoBehaviour where TRoot : MonoBehaviour
    {
        protected static TRoot s_Instance;

        public static TRoot Instance
        {
            get { return s_Instance; }
        }

        public TContext Context { get; set; }

        protected virtual void OnDestroy()
        {
            if (ReferenceEquals(s_Instance, this))
            {
                s_Instance = null;
            }
        }
    }
}
