/*
 * Collects timing and atlas figures for one UI prefab. GetFileHead returns the CSV header, and
 * GetFileContent returns one row with the columns in the same order.
 */
using System.Collections.Generic;

namespace com.bribevex.Framework.FrameWork
{
    /// <summary>
    /// 单个 UI 预制体的打开耗时（毫秒）与图集统计，输出为 CSV 的一行。
    /// </summary>
    public class StopWatchPrefabPerReport
    {
        public long CreateUIviewTime;
        public long UiInjectTime;
        public long InstiateTime;
        public long InitAfterShowTime;
        public bool IsFull;
        public List<string> AtliasNameList;
        public int AtlasCount;
        public string GameObjectName;

        public static string GetFileHead()
        {
            return "GameObjectName,CreateUIviewTime,UiInjectTime,InstiateTime,InitAfterShowTime,IsFull,AtlasCount,AtliasNameList";
        }

        public string GetFileContent()
        {
            // Atlas names are joined with | so they stay in one CSV column; a null list gives an
            // empty field.
            return string.Join(",", GameObjectName, CreateUIviewTime, UiInjectTime, InstiateTime, InitAfterShowTime, IsFull, AtlasCount,
                AtliasNameList == null ? string.Empty : string.Join("|", AtliasNameList));
        }
    }
}
