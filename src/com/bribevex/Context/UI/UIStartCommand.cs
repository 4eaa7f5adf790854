/*
 * Reads the UIRoot hierarchy once at start-up and stores its parts on UIModel. It records each
 * child of Canvases by name, the three cameras, and the Overlay nodes for prompts, mask, raycast
 * blocking, server wait and the broadcast column. It then creates the scene background and top
 * notice views and hides both.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// UI启动：从场景里的UIRoot画布取出各层Canvas、UI摄像机和遮罩等，填入UIModel
    /// </summary>
    public class UIStartCommand : UIBaseCommand
    {
        /// <summary>
        /// 场景背景预设
        /// </summary>
        public const string SceneBackgroundResourcePath = "Prefabs/UIs/Common/SceneBackgroundElementView";

        public override void Execute()
        {
            var root = Model.UICanvasGo.transform;
            Model.RootTransform = root;

            // Canvases下每个子节点是一层Canvas，节点名为SortingLayerType的名字
            foreach (Transform child in root.Find("Canvases"))
            {
                // A second child with the same name overwrites the first entry.
                Model.Canvases[child.name] = child.GetComponent<Canvas>();
            }

            // Find returns null for a missing child, and calling GetComponent on that null then
            // throws. These node names must therefore match the hierarchy exactly.
            Model.UI2DCamera = root.Find("UI2DCamera").GetComponent<Camera>();
            Model.UI3DCamera = root.Find("UI3DCamera").GetComponent<Camera>();
            Model.UI2DHighlightCamera = root.Find("UI2DHighlightCamera").GetComponent<Camera>();

            var overlay = root.Find("Overlay");
            Model.UIPrefabRoot = overlay.Find("UIPrefabRoot");
            Model.UIMask = overlay.Find("UIMask").gameObject;
            Model.UIBlockRaycast = overlay.Find("UIBlockRaycast").gameObject;
            Model.WaitServerResponse = overlay.Find("WaitServerResponse").gameObject;
            Model.GuangBoColumn = overlay.Find("GuangBoColumn").gameObject;

            Model.SceneBackgroundElementView = Model.InitUIView<SceneBackgroundElementView>(SceneBackgroundResourcePath, root.Find("Background"));
            // Both views start inactive; ShowOrHideSceneBackgroundCommand is what turns the
            // background on later.
            GameObjectHelper.SetActiveSilent(Model.SceneBackgroundElementView.gameObject, false);
            Model.TopNotice = Model.InitUIView<TopNoticeElementView>(PathUtils.TopNoticeResourcePath, overlay);
            GameObjectHelper.SetActiveSilent(Model.TopNotice.gameObject, false);
        }
    }
}
