/*
 * Contract for starting a model's instantiation as a coroutine, given a sync flag, a prefab pool
 * and a priority.
 */
using System.Collections;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 模型控制器（3D 模型预览遗留，砖块游戏不使用）
    /// </summary>
    public interface IActorController
    {
        IEnumerator InstantiateAsync(bool isSync, PrefabPoolManager prefabPoolManager, PrefabPoolManager.PrefabPriority priority);
    }
}
