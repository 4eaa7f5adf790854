/*
 * Base class for resource loaders. Callers release a loader through the static Release helper,
 * which runs the subclass's OnRelease hook and then clears the caller's variable through ref.
 */
namespace com.bribevex.SDK
{
    /// <summary>
    /// 资源加载器基类。Release 释放加载器持有的资源并把引用置空。
    /// </summary>
    public abstract class AbstractResourceLoader
    {
        /// <summary>
        /// 是否加载成功
        /// </summary>
        public bool IsSuccess { get; protected set; }

        /// <summary>
        /// 释放加载器，并把引用置空；空引用直接返回。
        /// </summary>
        public static void Release<T>(ref T loader) where T : AbstractResourceLoader
        {
            if (null == loader)
            {
                return;
            }
            loader.OnRelease();
            // Clearing the ref makes a second Release on the same variable do nothing.
            loader = null;
        }

        protected virtual void OnRelease()
        {
        }
    }
}
