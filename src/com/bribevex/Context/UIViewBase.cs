using System;
using System.Collections.Generic;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace com.bribevex.Context
{
    /// <summary>
    /// Base behaviour of the UI views. Views live under the UI canvas, not under their context's
    /// root, so the context is found by the view's type (BindUIView).
    /// </summary>
    public class UIViewBase : MonoBehaviour
    {
        /// <summary>
        /// View type → (binder of the context that bound it, mediator type).
        /// </summary>
        private static readonly Dictionary<Type, KeyValuePair<IInjectionBinder, Type>> s_ViewBindings = new Dictionary<Type, KeyValuePair<IInjectionBinder, Type>>();

        private Mediator _mediator;

        internal static void BindView(Type viewType, IInjectionBinder injectionBinder, Type mediatorType)
        {
            s_ViewBindings[viewType] = new KeyValuePair<IInjectionBinder, Type>(injectionBinder, mediatorType);
        }

        /// <summary>
        /// Registers in Start, not Awake: Show activates the view before it sets ShowParams, and
        /// the [PostConstruct] StartView needs them. The view is injected (StartView runs), then
        /// the mediator is added, injected with this view and registered.
        /// </summary>
        protected virtual void Start()
        {
            var binding = s_ViewBindings[GetType()];
            binding.Key.Inject(this);
            _mediator = (Mediator)gameObject.AddComponent(binding.Value);
            binding.Key.Inject(_mediator, new[] { GetType() }, new object[] { this });
            _mediator.OnRegister();
        }

        protected virtual void OnDestroy()
        {
            // Compared as object: the mediator on the same GameObject may already count as
            // destroyed.
            if (null != (object)_mediator)
            {
                _mediator.OnRemove();
            }
        }
    }
}
