/*
 * Implements the IModelSingleton lifecycle for scene data, but every hook is empty. Init, Clear,
 * data load, the three login stages, hall entry and Tick do nothing, so they can be called in any
 * order.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Scene
{
    /// <summary>
    /// 场景数据
    /// </summary>
    public class SceneModel : Singleton<SceneModel>, IModelSingleton
    {
        public void Init()
        {
        }

        public void Clear()
        {
        }

        public void OnLoadData()
        {
        }

        public void OnHumanLoginBefore()
        {
        }

        public void OnHumanLogin()
        {
        }

        public void OnHumanLoginAfter()
        {
        }

        public void AfterEnterHallScene()
        {
        }

        public void Tick(float deltaTimeInSecond)
        {
        }
    }
}
