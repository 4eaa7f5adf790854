/*
 * Closes a UI through CloseUISignal, then destroys every direct child of UIPrefabRoot whose name
 * is ShowPromptCommand.PromptName, the name ShowPromptCommand gives each prompt it creates.
 */
using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 关闭界面，同时清掉正在显示的飘字提示
    /// </summary>
    public class CloseUIAndPromptCommand : UIBaseCommand
    {
        [Inject]
        public UIDefine.Name UIName { get; set; }

        public override void Execute()
        {
            SignalManager.CloseUISignal.Dispatch(UIName);
            foreach (Transform child in Model.UIPrefabRoot)
            {
                if (ShowPromptCommand.PromptName == child.name)
                {
                    GameObjectHelper.Destroy(child.gameObject);
                }
            }
        }
    }
}
