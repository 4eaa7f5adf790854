/*
 * Server list read as JSON data; servers are matched only by Id, and the list order decides which
 * entry counts as first.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 服务器列表配置。
    /// </summary>
    [Serializable]
    public class ServerListConfig : JsonData
    {
        [Serializable]
        public class ServerInfo
        {
            public int Id;
        }

        public List<ServerInfo> Servers = new List<ServerInfo>();

        public bool ExistId(int id)
        {
            // Returns false on an empty list; repeated ids are allowed and still report true.
            return Servers.Exists(server => server.Id == id);
        }

        /// <summary>
        /// 列表为空时返回 null。
        /// </summary>
        public ServerInfo GetFirstServer()
        {
            return Servers.Count > 0 ? Servers[0] : null;
        }
    }
}
