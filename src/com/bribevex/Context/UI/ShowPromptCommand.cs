/*
 * Instantiates the prompt prefab under UIPrefabRoot, puts Content into its first Text child, and
 * has Unity destroy it after PromptShowTimeInSeconds.
 */
using com.bribevex.SDK;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 飘字提示：在最上层显示一段文字，几秒后消失
    /// </summary>
    public class ShowPromptCommand : UIBaseCommand
    {
        public const string PromptResourcePath = "Prefabs/UIs/Widgets/Function/Prompt";
        public const string PromptName = "Prompt";
        private const float PromptShowTimeInSeconds = 2f;

        [Inject]
        public string Content { get; set; }

        public override void Execute()
        {
            var promptGo = RInstancePrefabLoader.Load(PromptResourcePath, true, Model.UIPrefabRoot).InstanceAsset;
            // The fixed name lets CloseUIAndPromptCommand find and remove prompts that are still
            // on screen.
            promptGo.name = PromptName;
            promptGo.GetComponentInChildren<Text>().text = Content;
            Object.Destroy(promptGo, PromptShowTimeInSeconds);
        }
    }
}
