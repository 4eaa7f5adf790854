/*
 * Gives each type T one shared instance, built with its parameterless constructor the first time
 * Instance is read; later reads return that same object, and nothing here ever clears it.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 普通单例：首次访问 Instance 时创建唯一实例。
    /// </summary>
    public class Singleton<T> where T : new()
    {
        private static T s_Instance;

        public static T Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new T();
                }
                return s_Instance;
            }
        }
    }
}
