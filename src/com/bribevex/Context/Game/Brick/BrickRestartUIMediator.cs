/*
 * Connects the restart dialog's buttons to actions. Quit and the background both play the button
 * sound and close the dialog by its UI name, while StartGame hands off to the view's
 * RestartVideoEvent. The map is filled before base.OnRegister runs, and OnRemove drops both the
 * click listener and the map.
 */
using com.bribevex.SDK.UI;
using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using com.bribevex.Common;
namespace com.bribevex.Context.Game.Brick
{
	public class BrickRestartUIMediator : BrickBaseUIMediator 
	{
		#region Inject

		[Inject]
		public BrickRestartUIView View { get; set; }

		#endregion

		#region implementation of life cycle

		public override void OnRegister()
		{
			View.OnClickSignal.AddListener(OnClick);

			ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
				{ View.Quit, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button, false); UISignalManager.CloseUISignal.Dispatch(View.UIName); } },
				{ View.Bg,   () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button, false); UISignalManager.CloseUISignal.Dispatch(View.UIName); } },
                {View.StartGame,() => {View.RestartVideoEvent(); } }
            };

			base.OnRegister();
		}

		public override void OnRemove()
		{
			base.OnRemove();

			View.OnClickSignal.RemoveListener(OnClick);

			ViewEventTriggerActions = null;
		}

		#endregion
	}
}
