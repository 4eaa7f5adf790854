/*
 * Draws one box element. Refresh sets the box sprite, the count text and the effect's visibility,
 * and replaces the box's click handler. All four fields are filled by AutoUIInject, and Click is
 * taken from the Box object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.FuBen {
    public class UIBoxProgressElement : AutoInjectUI {
        [AutoUIInject]
        public Image Box;

        [AutoUIInject("Box")]
        public EventTriggerListener Click;

        [AutoUIInject]
        public Text Count;

        [AutoUIInject("UIFX_ChouKa_BaoXiang_1")]
        public GameObject ZhaoMuJiFenEffect;

        public void Refresh(SpriteId boxSpriteId, bool isShowEffect, string showText, Action clickBox) {
            // Each Refresh overwrites the previous handler. clickBox must be non-null, or the
            // click throws.
            Click.OnClickDelegate = delegate {
                clickBox();
            };
            RSpriteLoader.SetSprite(Box, boxSpriteId);
            Count.text = showText;
            GameObjectHelper.SetActiveSilent(ZhaoMuJiFenEffect, isShowEffect);
            // The effect's sorting order is reset only when it is shown.
            if (isShowEffect) {
                ZhaoMuJiFenEffect.GetComponent<SetOrderInLayerComponent>().AutoSet();
            }
        }
    }
}
