/*
 * Loads a two-part scene background: the given sprite id goes to the left image and the next enum
 * value to the right one, and each half is set only if its id is a defined enum value.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.UI
{
    public class SceneBackgroundElementView:AutoInjectUI
    {       
        [AutoUIInject]
        public Image BackgroundLeft;

        [AutoUIInject]
        public Image BackgroundRight;

        public void SetBackground(SpriteId spriteId)
        {
            SpriteId sLeft = spriteId;
            // The right half is always the following enum value, e.g. id 40 gives left 40 and
            // right 41.
            SpriteId sRight = spriteId+1;

            if (sLeft.IsEnumDefined())
            {
                RSpriteLoader.SetSprite(BackgroundLeft, sLeft);
            }
            
            if (sRight.IsEnumDefined())
            {
                RSpriteLoader.SetSprite(BackgroundRight, sRight);
            }
            
        }
    }
}
