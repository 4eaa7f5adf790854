/*
 * Fills a scrolling list of six ball choices, one pooled element per index. Each element shows a
 * Suo marker, the ball icon and a selection highlight taken from the owning view's model. Tapping
 * an owned, unselected ball applies its skin, saves it as the selection and has the owning view
 * refresh.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.Http;
using com.bribevex.Context.UI;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Brick
{
    public class BrickScrollView : UIScrollElementView
    {
        private BrickGeXingHuaUIView _view;

        public BrickScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
            : base(elementViewTransform, onClickDelegate)
        {
        }

        public void Init(BrickGeXingHuaUIView view)
        {
            _view = view;
            // The false is isNeedDestroyWhenDespawn: despawned elements are kept, not destroyed.
            InitUIWrapContent(null, false); //不启动自动对齐中心功能  会阻碍通过键盘修改当前偏移值
        }

        public override string GetElementPrefabResourcePath()
        {
            return PathUtils.IdiomBallGeXingHuaElementViewResourcePath;
        }

        public override int ElementCount()
        {
            // Fixed at six, so indices 0 to 5 also pick the icon sprite names.
            return 6;
        }

        public override void OnInitializeElement(GameObject go, int dataIndex)
        {
            // Null objects and indices outside 0 to ElementCount()-1 are ignored.
            if (null == go || dataIndex < 0 || dataIndex >= ElementCount())
                return;
            // The element wrapper on the pooled object is refreshed with this index, so a reused
            // object shows the new ball.
            go.TouchAutoInjectUI<BallGeXingHuaElementView>().Refresh(_view, dataIndex);
        }

        private class BallGeXingHuaElementView : AutoInjectUI
        {
            [AutoUIInject(true)] public EventTriggerListener Brick;

            [AutoUIInject("Icon")] public Image BallIcon;
            [AutoUIInject("Select")] public GameObject Select;
            [AutoUIInject("Suo")] public GameObject Suo;
            private BrickGeXingHuaUIView _view;
            private int _index;

            public void Refresh(BrickGeXingHuaUIView view, int index)
            {
                _view = view;
                _index = index;
                // An index missing from HaveBall shows the Suo object instead of the icon.
                var isHaveBall = view.Model.HaveBall.Contains(index);
                Suo.SetActiveSilent(!isHaveBall);
                BallIcon.gameObject.SetActiveSilent(isHaveBall);
                Select.SetActiveSilent(index == view.Model.SelectBall);
                // Sprite name is built from the index, so index 3 uses Image_QiuQiu_Ball_3.
                BallIcon.SetSprite(string.Concat("Image_QiuQiu_Ball_", index.ToString()));
                // The handler is reassigned on every refresh, so a recycled element acts only for
                // its latest index.
                Brick.OnClickDelegate = (go, data) =>
                {
                    if (!_view.Model.HaveBall.Contains(index) || _view.Model.SelectBall == index)
                        return;
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    SingletonMonoBehaviour<BrickManager>.Instance.ResetCubeSkin(index);
                    _view.Model.SaveSelectBall(index);
                    _view.RefreshBall();
                };
            }
        }
    }
}
