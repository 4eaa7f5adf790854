/*
 * Controls the one scene background view that UIStartCommand creates. When showing, it applies
 * SpriteId first and then activates the view. When hiding, it ignores SpriteId and leaves the
 * current image in place.
 */
using com.bribevex.Common;
using com.bribevex.SDK;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 显示（并设置图片）或隐藏场景背景
    /// </summary>
    public class ShowOrHideSceneBackgroundCommand : UIBaseCommand
    {
        [Inject]
        public bool IsShow { get; set; }

        [Inject]
        public SpriteId SpriteId { get; set; }

        public override void Execute()
        {
            if (IsShow)
            {
                Model.SceneBackgroundElementView.SetBackground(SpriteId);
            }
            GameObjectHelper.SetActiveSilent(Model.SceneBackgroundElementView.gameObject, IsShow);
        }
    }
}
