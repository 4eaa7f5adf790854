/*
 * Both CreateUI3DActor overloads log an error with the model id or prefab path and return null.
 * DestroyObjectImmediately ignores its argument, so callers never receive a controller from this
 * class.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 界面 3D 模型管理（3D 模型预览遗留）。砖块游戏没有 3D 模型预览，创建时记错误并返回空。
    /// </summary>
    public class ActorObjectManager
    {
        public IActorController CreateUI3DActor(int modelId, Camera camera, TransformHelper.TransformData transformData)
        {
            LogManager.LogError("没有3D模型预览", modelId);
            return null;
        }

        public IActorController CreateUI3DActor(string prefabResourcePath, Camera camera, TransformHelper.TransformData transformData)
        {
            LogManager.LogError("没有3D模型预览", prefabResourcePath);
            return null;
        }

        public void DestroyObjectImmediately(IActorController actorController)
        {
        }
    }
}
