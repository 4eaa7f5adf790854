/*
 * Keeps every loaded table in one map, keyed first by row class and then by int id. LoadTables
 * fills that map from three packed text assets through TableLoader, PostImportDataAsync hands
 * TableLoader the same map for its post-import step, and the getters only read from it. A read
 * made before loading, or for a class that no pack contained, gives null, 0 or no callback instead
 * of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataPacker;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 持有所有表格数据：按模板类型存放，每张表按 TemplateId 排序。
    /// </summary>
    public class DataManager
    {
        /// <summary>
        /// All three packs are loaded into this one map, so a row class from any of them is found
        /// the same way.
        /// </summary>
        private readonly IDictionary<Type, IDictionary<int, IData>> _loadedTables = new Dictionary<Type, IDictionary<int, IData>>();

        public DataManager(ConfigManager configManager)
        {
            ConfigManager = configManager;
        }

        public ConfigManager ConfigManager { get; private set; }

        public bool IsRegisterComplete { get; set; }

        /// <summary>
        /// 读取公共表、客户端表和语言表三个打包文件。
        /// </summary>
        public void LoadTables()
        {
            // A pack that fails to load is only logged, so the packs after it still load.
            LoadTables(PathUtils.PublicTableFileResourcePath);
            LoadTables(PathUtils.ClientTableFileResourcePath);
            LoadTables(PathUtils.LanguageTableFileResourcePath);
        }

        private void LoadTables(string resourcePath)
        {
            // Resources.Load takes a path relative to a Resources folder and without an extension,
            // so the extension is stripped first.
            var textAsset = Resources.Load<TextAsset>(PathUtils.GetPathWithoutExtension(resourcePath));
            if (textAsset == null)
            {
                LogManager.LogError("找不到表格文件 ", resourcePath);
                return;
            }
            TableLoader.LoadTables(new TableUnPacker(textAsset.bytes), _loadedTables);
        }

        public IEnumerator PostImportDataAsync()
        {
            return TableLoader.AllTablePostImportData(_loadedTables);
        }

        public T GetTableData<T>(int id) where T : class, IData
        {
            IDictionary<int, IData> table;
            IData data;
            // A missing table and a missing id both give null, and so does a row whose stored type
            // isn't T.
            if (!_loadedTables.TryGetValue(typeof(T), out table) || !table.TryGetValue(id, out data))
            {
                return null;
            }
            return data as T;
        }

        public int GetTableRowCount<T>() where T : IData
        {
            IDictionary<int, IData> table;
            return _loadedTables.TryGetValue(typeof(T), out table) ? table.Count : 0;
        }

        /// <summary>
        /// 按表格遍历顺序（TemplateId 升序）取第 line 行，越界返回 null。
        /// </summary>
        public T GetTableDataByLine<T>(int line) where T : class, IData
        {
            IDictionary<int, IData> table;
            if (line < 0 || !_loadedTables.TryGetValue(typeof(T), out table))
            {
                return null;
            }
            foreach (var pair in table)
            {
                if (line-- == 0)
                {
                    return pair.Value as T;
                }
            }
            return null;
        }

        public void TableTemplatesForeach<T>(Action<T> action) where T : class, IData
        {
            IDictionary<int, IData> table;
            if (!_loadedTables.TryGetValue(typeof(T), out table))
            {
                return;
            }
            foreach (var pair in table)
            {
                // A row that isn't a T reaches the action as null.
                action(pair.Value as T);
            }
        }
    }
}
