/*
 * Holds notice entries in one list and splits them by the IsBeforeLogin flag into a before-login
 * view and an after-login view, with a flag for showing notices before login. Each view is built
 * as a new list on every read, so editing a returned list leaves the stored entries unchanged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 公告配置
    /// </summary>
    [Serializable]
    public class AfficheConfig : JsonData
    {
        public bool IsShowBeforeLogin;
        [SerializeField] private List<NoticeInfo> _loginNoticeinfos;

        [Serializable]
        public class NoticeInfo
        {
            public int Index;
            public string Name;
            public string Content;
            public int IsGongHao;
            public int IsBeforeLogin;
        }

        /// <summary>
        /// 登陆前
        /// </summary>
        public List<NoticeInfo> GetBeforeLoginNoticeInfos
        {
            get
            {
                List<NoticeInfo> beforeLoginInfos = new List<NoticeInfo>();
                for (int i = 0; i < _loginNoticeinfos.Count; i++)
                {
                    // Only exactly 1 counts as before login, and only exactly 0 counts as after
                    // login; an entry holding any other value appears in neither list.
                    if (_loginNoticeinfos[i].IsBeforeLogin == 1)
                        beforeLoginInfos.Add(_loginNoticeinfos[i]);
                }
                return beforeLoginInfos;
            }
        }
        /// <summary>
        /// 登陆后公告
        /// </summary>
        public List<NoticeInfo> GetAferLoginNoticeInfos
        {
            get
            {
                List<NoticeInfo> afterLoginInfos = new List<NoticeInfo>();
                for (int i = 0; i < _loginNoticeinfos.Count; i++)
                {
                    if (_loginNoticeinfos[i].IsBeforeLogin == 0)
                        afterLoginInfos.Add(_loginNoticeinfos[i]);
                }
                return afterLoginInfos;
            }
        }
    }

}
