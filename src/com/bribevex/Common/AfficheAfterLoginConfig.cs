/*
 * Serves a list of after-login notice pictures one at a time through a cursor held in the
 * instance, next to a flag for showing them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 登陆后公告配置
    /// </summary>
    [Serializable]
    public class AfficheAfterLoginConfig : JsonData
    {
        public bool IsShowAferLogin;
        [SerializeField] private List<NoticePictrues> _loginNoticePictures;

        [Serializable]
        public class NoticePictrues
        {
            public int Index;
            public string SpriteName;
        }

        private int _currentIndex;
        /// <summary>
        /// 登陆后公告
        /// </summary>
        public List<NoticePictrues> GetNoticePictrues
        {
            get { return _loginNoticePictures; }
        }

        /// <summary>
        /// 依次取下一张公告图片，取完后重置并返回空
        /// </summary>
        public NoticePictrues GetNoticePictrue()
        {
            // With two pictures, successive calls return item 0, then item 1, then null while
            // resetting the cursor, so the next call starts again at item 0.
            if (_currentIndex >= GetNoticePictrues.Count)
            {
                _currentIndex = 0;
                return null;
            }
            return GetNoticePictrues[_currentIndex++];
        }
    }
}
