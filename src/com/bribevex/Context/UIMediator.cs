using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using strange.extensions.mediation.impl;

namespace com.bribevex.Context
{
    /// <summary>
    /// Base of the UI mediators: maps the view's click listeners to actions.
    /// </summary>
    public abstract class UIMediator : Mediator
    {
        /// <summary>
        /// Filled by the derived OnRegister; OnClick runs the action of the clicked listener.
        /// </summary>
        public Dictionary<EventTriggerListener, Action> ViewEventTriggerActions { get; set; }

        protected UISignalManager UISignalManager
        {
            get { return Singleton<UISignalManager>.Instance; }
        }

        /// <summary>
        /// Listeners without an action are ignored.
        /// </summary>
        public void OnClick(EventTriggerListener etl)
        {
            Action action;
            if (null != ViewEventTriggerActions && ViewEventTriggerActions.TryGetValue(etl, out action))
            {
                action();
            }
        }
    }
}
