/*
 * Gives each component type one instance on first access. It searches the loaded scenes first, and
 * only if none is found does it create a GameObject named after the type, mark it to survive scene
 * loads and add the component. A component found in the scene is not marked persistent here.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 常驻单例组件：先在场景里查找，找不到则创建一个切换场景不销毁的同名 GameObject 并挂上组件。
    /// </summary>
    public class UnitySingletonPersistent<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T s_Instance;

        public static T Instance
        {
            get
            {
                // Unity's null check also treats a destroyed component as null, so the next access
                // after destruction finds or creates a replacement.
                if (s_Instance == null)
                {
                    s_Instance = FindObjectOfType<T>();
                    if (s_Instance == null)
                    {
                        var go = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(go);
                        s_Instance = go.AddComponent<T>();
                    }
                }
                return s_Instance;
            }
        }
    }
}
