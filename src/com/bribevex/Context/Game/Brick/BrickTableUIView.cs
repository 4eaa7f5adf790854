/*
 * Table picker that pages through titles read from a comma-separated text entry. For each table it
 * previews the skin and shows whether the table is locked by level, unlockable or owned. Paging
 * comes from the Left/Right buttons or a horizontal swipe on the background, and both wrap at the
 * ends. Start saves the shown table as the selection; Back restores the saved selection's skin, so
 * a preview is not kept.
 */
using System.Collections.Generic;
using com.bribevex.Context.UI;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.Http;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Brick
{
    public class BrickTableUIView : BrickBaseUIView
    {
       [AutoUIInject("Bg")] public EventTriggerListener Quit;
       [AutoUIInject("Panel/Title")] public Text Title;
       [AutoUIInject("Panel/Left")] public EventTriggerListener Left;
       [AutoUIInject("Panel/Right")] public EventTriggerListener Right;
       [AutoUIInject("Panel/UnOpen")] public GameObject UnOpen;
       [AutoUIInject("Panel/UnOpen/Title")] public Text UnOpenTip;
       [AutoUIInject("Panel/Open")] public GameObject Open;
       [AutoUIInject("Panel/Open/UnLock")] public EventTriggerListener UnLock;
       [AutoUIInject("Panel/Opened")] public GameObject Opened;
       [AutoUIInject("Panel/Opened/Start")] public EventTriggerListener StartBtn;
       [AutoUIInject("Panel/Back")] public EventTriggerListener Back;
       private int _selectIndex;

       private List<string> _titles;
       private int _nums = 1;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            _titles = ManagerMediator.TextDict.GetString(TextDictType.TableName).Split(',').ToList();
            _nums = _titles.Count;
            // GetParam is given slot 0 and the model's saved table as its second argument.
            _selectIndex = ShowParams.GetParam(0, Model.SelectTable);
            Vector3 startPos = Vector3.zero;
            bool isDown = false;
            Quit.OnDownDelegate = (go, data) =>
            {
                isDown = true;
                startPos = InputDevice.Instance.GetPosition();
            };
            Quit.OnUpDelegate = (go, data) =>
            {
                // isDown ignores a release that had no matching press on this listener.
                if (isDown)
                {
                    isDown = false;
                    Vector3 endPos = InputDevice.Instance.GetPosition();
                    // A swipe needs horizontal travel of at least a third of the screen, using
                    // integer division. On a 1080-pixel screen that is 360, so dragging from x=100
                    // to x=500 counts (400), and since the finger moved right, isNext is true.
                    if (Mathf.Abs(startPos.x - endPos.x) >= Screen.width / 3)
                    {
                        var isNext = startPos.x - endPos.x < 0;
                        FastBrowes(isNext);
                    }
                }
               
            };
            ChangeTable();
        }

        public void FastBrowes(bool isNext)
        {
            if (isNext)
            {
                // Wraps at both ends: with 3 titles, next from 2 gives 0 and previous from 0 gives
                // 2.
                if (_selectIndex + 1 < _nums)
                {
                    _selectIndex += 1;
                }
                else
                {
                    _selectIndex = 0;
                }
            }
            else
            {
                if (_selectIndex - 1 >= 0)
                {
                    _selectIndex -= 1;
                }
                else
                {
                    _selectIndex = _nums - 1;
                }
            }
            ChangeTable();
        }

        private void ChangeTable()
        {
            Title.text = _titles[_selectIndex];
            // UnlockTable must have an entry for every title index.
            var isUnLock = Model.Level >= Model.UnlockTable[_selectIndex];
            var isHaveTable = Model.HaveTable.Contains(_selectIndex);

            // Exactly one of the three states shows: below the unlock level, unlocked but not
            // owned, or owned.
            UnOpen.SetActiveSilent(!isUnLock);
            Open.SetActiveSilent(isUnLock && !isHaveTable);
            Opened.SetActiveSilent(isUnLock && isHaveTable);
            if (!isUnLock)
            {
                UnOpenTip.text = StringUtils.TransformString(
                    ManagerMediator.TextDict.GetString(TextDictType.UnlockLevelNUM, Model.UnlockTable[_selectIndex]));
            }
            // The skin is previewed even for a locked table; BackEvent restores the saved one.
            SingletonMonoBehaviour<BrickManager>.Instance.ChangeSkin(_selectIndex);
        }

        public void UnLockEvent()
        {
            // Ownership is saved here but not the selection; StartEvent does that.
            Model.SaveHaveTable(_selectIndex);
            UnOpen.SetActiveSilent(false);
            Open.SetActiveSilent(false);
            Opened.SetActiveSilent(true);
        }

        public void StartEvent()
        {
            Model.SaveSelectTable(_selectIndex);
            CloseUI();
        }

        public void BackEvent()
        {
            CloseUI();
            SingletonMonoBehaviour<BrickManager>.Instance.ChangeSkin(Model.SelectTable);
        }

        private void CloseUI()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            SignalManager.ViewSignalManager.BallSetPanelShowStatusSignal.Dispatch(true);
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            Model.RestartCheckRedPackageTime();
        }

        protected override void OnHide()
        {
            base.OnHide();
            // Removing the swipe handlers stops them acting after hide; InitAfterShow installs new
            // ones on each show.
            Quit.OnUpDelegate = null;
            Quit.OnDownDelegate = null;
        }
    }
}
