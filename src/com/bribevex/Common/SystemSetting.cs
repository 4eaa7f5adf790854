/*
 * Holds device-wide settings that GameRecord serializes to JSON under one fixed key, covering the
 * last account, recent servers, per-server role summaries, audio, quality and anti-addiction data.
 * Recent servers live in ServerIds as a list ordered from most recent, capped at MaxServerCount.
 * LastServerId derives the current server from that list by checking each id against the server
 * list configuration, falling back to the configured first server. AccountServerData is the
 * per-server entry filled by GameRecord.SetSystemSettingPlayerInfo.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Context.UI;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 系统设置
    /// </summary>
    public class SystemSetting : JsonData
    {
        /// <summary>
        /// 是否已进过入游戏(过了公告和登录界面)
        /// </summary>
        public bool EnteredGame;
        /// <summary>
        /// Serialized backing field that is overwritten on every read of LastServerId, so its
        /// stored value reflects the most recent read.
        /// </summary>
        [SerializeField] int _lastServerId;

        /// <summary>
        /// 最近使用过的服务器列表
        /// </summary>
        public List<int> ServerIds;
        /// <summary>
        /// Once the list holds this many ids, SetServerIds removes the last entry before inserting
        /// a new id.
        /// </summary>
        public const int MaxServerCount = 12;

        /// <summary>
        /// 最后使用过的服务器ID
        /// </summary>
        public int LastServerId
        {
            get
            {
                // Recomputed on each read: the first id in ServerIds that still exists in the
                // server list wins, e.g. ServerIds {7, 3} with 7 no longer configured gives 3.
                _lastServerId = 0;
                if (ServerIds != null)
                {
                    foreach (var id in ServerIds)
                    {
                        if (ManagerMediator.ConfigManager.ServerListConfig.ExistId(id))
                        {
                            _lastServerId = id;
                            break;
                        }
                    }
                }

                // 0 marks no match, so an empty or stale list falls back to the configured first
                // server, or to -1 if none is configured.
                if (_lastServerId == 0)
                {
                    _lastServerId = GetDefaultServerID();
                }

                return _lastServerId;
            }
        }

        public void SetServerIds(int id)
        {
            if (ServerIds == null) ServerIds = new List<int>();

            // An id already present is moved to the front rather than duplicated. A new id at the
            // cap evicts the last entry instead, e.g. with 12 ids and new id 9, the last is
            // removed and 9 is inserted at index 0.
            if (ServerIds.Contains(id))
            {
                ServerIds.Remove(id);
            }
            else if (ServerIds.Count >= MaxServerCount)
            {
                var deleteitem = ContainerUtils.Last(ServerIds);
                ServerIds.Remove(deleteitem);
            }

            ServerIds.Insert(0, id);

            // Runs on every call, even when the id was already at the front.
            UIRedPointManager.Instance.Clear();
        }

        public int GetDefaultServerID()
        {
            var firstServer = ManagerMediator.ConfigManager.ServerListConfig.GetFirstServer();
            // -1 signals that the server list configuration has no first server.
            if (firstServer == null) return -1;
            return firstServer.Id;
        }


        /// <summary>
        /// 最近使用过的账号
        /// </summary>
        public string LastAccount = string.Empty;

        /// <summary>
        /// 上次登录服务器ID
        /// </summary>
        public int PreLastServerId = -1;

        /// <summary>
        /// 区域对应的玩家信息
        /// </summary>
        public AccountServerDataSerializableDictionary AccountServerInfoList = new AccountServerDataSerializableDictionary();

        /// <summary>
        /// 是否上传日志文件
        /// </summary>
        public bool IsUploadLogFiles = true;

        /// <summary>
        /// 音效开关
        /// </summary>
        public bool IsSoundEffectOn = true;

        /// <summary>
        /// 震动开关
        /// </summary>
        public bool IsShakeEffectOn = true;

        /// <summary>
        /// 画质等级
        /// </summary>
        public QualityLevel QualityLevel;

        /// <summary>
        /// 背景音乐开关
        /// </summary>
        public bool IsMusicOn;


        //----------------------- 防沉迷 -----------------------

        /// <summary>
        /// 防沉迷(使用认证)
        /// </summary>
        public string Name;

        /// <summary>
        /// 防沉迷(使用认证)
        /// </summary>
        public string IdCard;

        /// <summary>
        /// 防沉迷(在线时长)
        /// </summary>
        public int TodayOnlineTime;

        /// <summary>
        /// 停止时间(UTC 1970.01.01 00:00:00起)
        /// </summary>
        public long StopTime;

        /// <summary>
        /// 结束时间(UTC 1970.01.01 00:00:00起)
        /// </summary>
        public long EndTime;
        
        /// <summary>
        /// Marked Serializable so it can be stored inside AccountServerInfoList. The level is kept
        /// as a string exactly as passed in.
        /// </summary>
        [Serializable]
        public  class AccountServerData
        {
            //玩家名称
            public string RoleName;
            //玩家等级
            public string RoleLevel;

            public AccountServerData(string roleName, string roleLevel)
            {
                RoleName = roleName;
                RoleLevel = roleLevel;
            }
        }
    }
}
