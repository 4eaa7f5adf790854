/*
 * Builds the in-memory game data tables from a packed table set and then finishes them. LoadTables
 * unpacks every table and keeps only names registered in s_TableDefines. For each valid row it
 * creates a template object through ReflectionUtils.New with the row index as the only argument,
 * lets the row read its own columns, and stores it under its TemplateId in a per-type dictionary.
 * AllTablePostImportData is a coroutine that walks that same dictionary, runs each row's
 * post-import step, and only then triggers the managers and static indexes that need the finished
 * rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataPacker;
using UnityEngine;
using Wintellect.PowerCollections;
using static com.bribevex.Context.UI.UIDefine;
using com.bribevex.Context.Game.GuangBo;

namespace com.bribevex.Common
{
    public static class TableLoader
    {
        /// <summary>
        /// Returns the Keys collection of s_TableDefines itself, so it lists exactly the registered
        /// table names and reflects any later change to that dictionary.
        /// </summary>
        public static ICollection<string> AllTableNames
        {
            get { return s_TableDefines.Keys; }
        }

        /// <summary>
        /// Maps a table name, as it appears in the unpacker's TableNames, to the template class
        /// built for each of its rows. LoadTables skips any packed table whose name is missing here
        /// without logging. The field is readonly, but the dictionary it points to can still be
        /// changed.
        /// </summary>
        public static readonly IDictionary<string, Type> s_TableDefines = new Dictionary<string, Type>
        {
            {"animation", typeof (TableTemplateAnimation)},
            {"audio", typeof (TableTemplateAudio)},
            {"client_guangbo", typeof (TableTemplateClientGuangbo)},
            {"message_box", typeof (TableTemplateMessageBox)},
            {"phone_draw_show", typeof (TableTemplatePhoneDrawShow)},
            {"scene", typeof (TableTemplateScene)},
            {"sprite", typeof (TableTemplateSprite)},
            {"text_dict", typeof (TableTemplateTextDict)},
            { "wrong_text_dict", typeof (TableTemplateWrongTextDict) },
            { "channel", typeof (TableTemplateChannel) },
            { "item", typeof (TableTemplateItem)},
            { "coordinate", typeof (TableTemplateCoordinate)},
            { "item_buy", typeof (TableTemplateItemBuy)},
            { "language", typeof (TableTemplateLanguage)},
            { "phone_sign", typeof (TableTemplatePhoneSign)},
            { "zhuan_pan", typeof (TableTemplateZhuanPan)},
            { "star", typeof (TableTemplateStar)},
        };

        public static Type TableTemplate(string tableName)
        {
            Type templateType = null;

            // An unknown name logs an error and returns null, so callers must check the result
            // before using it as a Type.
            if (!s_TableDefines.TryGetValue(tableName, out templateType))
            {
                LogManager.LogError("find table error");
            }

            return templateType;
        }

        /// <summary>
        /// Fills loadedTables with one ordered dictionary per template type, kept sorted by
        /// TemplateId so later passes walk rows in id order. A null unpacker returns early and never
        /// sets IsRegisterComplete.
        /// </summary>
        public static void LoadTables(TableUnPacker tableUnPacker, IDictionary<Type, IDictionary<int, IData>> loadedTables)
        {
            LogManager.Log("Begin Load Tables");

            if (tableUnPacker == null)
            {
                return;
            }

            try
            {
                // UnpackAll runs before TableCount, TableNames and TableContents are read. The
                // loop treats those as index-aligned, so TableNames[i] names the rows in
                // TableContents[i].
                tableUnPacker.UnpackAll();
                for (int i = 0; i < tableUnPacker.TableCount; ++i)
                {
                    string tableName = tableUnPacker.TableNames[i];
                    if (s_TableDefines.ContainsKey(tableName))
                    {
                        Type templateType = s_TableDefines[tableName];
                        // Only the first table that maps to a given template type is loaded. This
                        // also keeps the Add at the end of this block from throwing on a duplicate
                        // key when loadedTables already holds that type.
                        if (!loadedTables.ContainsKey(templateType))
                        {
                            List<List<ushort>> tableContent = tableUnPacker.TableContents[i];
                            TableSerializer tableSerializer = new TableSerializer(tableName, tableContent, tableUnPacker.StringCache);

                            int rowCount = tableSerializer.RowCount;
                            // A table with zero or negative rows is logged and left out of
                            // loadedTables entirely, so later lookups for its template type find
                            // no dictionary at all.
                            if (rowCount <= 0)
                            {
                                LogManager.LogError(tableName, ": invalid row count [", rowCount, "]");
                                continue;
                            }

                            Wintellect.PowerCollections.OrderedDictionary<int, IData> orderedTable = new Wintellect.PowerCollections.OrderedDictionary<int, IData>();
                            for (int line = 0; line < rowCount; line++)
                            {
                                // Rows for which CheckRow returns false are skipped without any
                                // log message.
                                if(tableContent != null && line >= 0 && tableSerializer.CheckRow(line))
                                {
                                    if (!s_TableDefines.ContainsKey(tableName))
                                    {
                                        LogManager.LogError("没有注册表格", tableName);
                                        continue;
                                    }

                                    // The row index passed here becomes the template's LineIndex,
                                    // which MapData uses to address this row. The `as` cast yields
                                    // null for a type that does not implement ITableTemplateBase,
                                    // which the next check logs and skips.
                                    var tableTemplate = ReflectionUtils.New(s_TableDefines[tableName], new object[] { line }) as ITableTemplateBase;
                                    if (tableTemplate == null)
                                    {
                                        LogManager.LogError("没有注册表格", tableName);
                                        continue;
                                    }

                                    // TemplateId is read only after MapData has run, so the row's
                                    // id must come from the columns it parses.
                                    tableTemplate.MapData(tableSerializer);

                                    // When ids repeat, the first row keeps the id and later rows
                                    // are dropped with an error. For example, rows with ids 5, 3,
                                    // 5 leave a table holding 3 and 5 in that order, and the third
                                    // row is discarded.
                                    if (orderedTable.ContainsKey(tableTemplate.TemplateId))
                                    {
                                        LogManager.LogError("表格存在相同Id table :", tableName, "  Id: ", tableTemplate.TemplateId);
                                        continue;
                                    }

                                    var kvp = new KeyValuePair<int, IData>(tableTemplate.TemplateId, tableTemplate);
                                    orderedTable.Add(kvp);
                                }
                            }
                            loadedTables.Add(templateType, orderedTable);
                        }
                    }
                }
                // IsRegisterComplete is set on success and also in the catch block. Anything
                // waiting on it therefore proceeds even after a partial load, and tables added
                // before the exception stay in loadedTables.
                ManagerMediator.DataManager.IsRegisterComplete = true;
            }
            catch (Exception ex)
            {
                ManagerMediator.DataManager.IsRegisterComplete = true;
                LogManager.LogError(ex);
            }
        }

        /// <summary>
        /// Outside play mode the enumerator ends without doing anything. Each `yield return null`
        /// hands control back to whatever drives the enumerator, so the steps below are spread over
        /// several resumptions instead of one.
        /// </summary>
        public static IEnumerator AllTablePostImportData(IDictionary<Type, IDictionary<int, IData>> loadedTables)
        {
            if (Application.isPlaying) { 
                //先执行完所有表的导入数据
                foreach (var pair in loadedTables)
                {
                    // Every row of every table finishes PostImportData before any manager below
                    // runs, so those managers can rely on rows that are fully post-processed.
                    foreach (var row in pair.Value)
                    {
                        row.Value.PostImportData();
                    }
                }
                
                ManagerMediator.TextDict.ReInit();//重新初始化多语言
                yield return null;
                ManagerMediator.DailyRefreshTimeManager.OnLoadTable();
                yield return null;
                ManagerMediator.CentreServerDailyRefreshTimeManager.OnLoadTable();
                yield return null;
                yield return null;
                yield return null;

                // CalcSpriteIndex runs after the per-row pass, and it needs the sprite rows to
                // already be in the DataManager.
                TableTemplateSprite.CalcSpriteIndex();
                // The release-build debug logging switch is copied from the client config. The
                // config table must therefore be imported before this point.
                Singleton<LogManager>.Instance.DebugLogInReleaseBuild = ManagerMediator.ConfigManager.ClientConfig.DebugLogInReleaseBuild;
                yield return null;
            }
        }
    }
}
