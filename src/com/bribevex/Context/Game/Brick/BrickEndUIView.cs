/*
 * Game-over panel: showing it pauses the red-package check and shows the current and best scores.
 * Continue resumes the game, and Restart resets the model before restarting; both then close the
 * panel. Hiding restarts the red-package timer whichever button closed it.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// 游戏结束界面：显示本局分数和最高分，可继续（清掉低级方块）或重新开始
    /// </summary>
    public class BrickEndUIView : BrickBaseUIView
    {
        [AutoUIInject("Panel/CurrentScore")] public Text CurrentScore;
        [AutoUIInject("Panel/HighScore")] public Text HighScore;
        [AutoUIInject("Panel/Continue")] public EventTriggerListener Continue;
        [AutoUIInject("Panel/Restart")] public EventTriggerListener Restart;

        /// <summary>
        /// 结束界面打开期间不检查红包，关闭时恢复
        /// </summary>
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Model.StopCheckRedPackage();
            CurrentScore.text = Model.CurrentScore.ToString();
            HighScore.text = "BEST " + Model.HighScore.ToString();
        }

        public void ContinueEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            BrickManager.Instance.GameContinue();
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }

        public void RestartEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // The model is reset before GameRestart so the new round starts from cleared data.
            Model.ResetData();
            BrickManager.Instance.GameRestart();
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }

        protected override void OnHide()
        {
            base.OnHide();
            // Runs on every hide, so the red-package check resumes after both Continue and
            // Restart.
            Model.RestartCheckRedPackageTime();
        }
    }
}
