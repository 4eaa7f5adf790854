using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Context
{
    /// <summary>
    /// Starts the feature contexts and keeps their models.
    /// </summary>
    public static class ContextUtils
    {
        private static readonly List<IModelSingleton> s_ModelSingletons = new List<IModelSingleton>();

        /// <summary>
        /// The models given to StartContext, in call order.
        /// </summary>
        public static IEnumerable<IModelSingleton> AllModelSingletons
        {
            get { return s_ModelSingletons; }
        }

        /// <summary>
        /// Creates a GameObject named after TRoot under parent and adds TRoot, whose Awake creates
        /// and starts the context.
        /// </summary>
        public static TRoot StartContext<TRoot>(Transform parent, IModelSingleton model) where TRoot : MonoBehaviour
        {
            if (null != model && !s_ModelSingletons.Contains(model))
            {
                s_ModelSingletons.Add(model);
            }
            var go = new GameObject(typeof(TRoot).Name);
            go.transform.SetParent(parent, false);
            return go.AddComponent<TRoot>();
        }

        public static void TickModel(float deltaTimeInSecond)
        {
            foreach (var model in s_ModelSingletons)
            {
                model.Tick(deltaTimeInSecond);
            }
        }
    }
}
