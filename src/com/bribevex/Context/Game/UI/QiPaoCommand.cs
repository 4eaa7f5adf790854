/*
 * Shows a speech-bubble effect under the injected Parent and writes the injected Content into its
 * first Text child. UIDynamicEffectManager creates the effect, runs this callback right after
 * loading it, and destroys it once EffectShowTimeInSeconds has passed.
 */
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.UI {
    public class QiPaoCommand : UIBaseCommand {
        [Inject]
        public string Content { get; set; }

        [Inject]
        public Transform Parent { get; set; }

        public override void Execute() {
            // The callback gives up quietly when the view or its first Text child is missing.
            ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.QiPao, Parent).Play(delegate (GameObject viewGameObject) {
                if (null == viewGameObject)
                    return;
                var contentT = viewGameObject.GetComponentInChildren<Text>();
                if (null == contentT)
                    return;
                contentT.text = Content;
            }, null);
        }
    }
}
