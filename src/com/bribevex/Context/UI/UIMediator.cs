/*
 * Abstract bases for UI mediators and views in this context; StrangeIoC fills the [Inject]
 * properties after construction, so they are still null inside the constructor.
 */
using com.bribevex.SDK;
using strange.extensions.mediation.impl;

namespace com.bribevex.Context.UI
{
    public abstract class UIBaseUIMediator:UIMediator
    {
        [Inject]
        public UIModel Model { get; set; }
        
        [Inject]
        public UISignalManager SignalManager { get; set; }
        
        protected UIBaseUIMediator()
        {
        }
    }
    
    public abstract class UIBaseUIView:UIView
    {
        [Inject]
        public UISignalManager SignalManager { get; set; }
    }
    
}
