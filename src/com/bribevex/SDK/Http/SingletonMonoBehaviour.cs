/*
 * Caches the first scene instance of T found when Instance is read. Unity's null check makes a
 * destroyed instance be searched for again, and the result is null when none exists.
 */
using UnityEngine;

namespace com.bribevex.SDK.Http
{
    /// <summary>
    /// 场景中已放置的单例组件：第一次访问时在场景中查找，不会自动创建
    /// </summary>
    public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = Object.FindObjectOfType<T>();
                }
                return _instance;
            }
        }
    }
}
