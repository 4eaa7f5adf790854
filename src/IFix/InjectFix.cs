using System.IO;
using com.bribevex.Common;
using IFix.Core;

namespace IFix
{
    /// <summary>
    /// 启动时加载热修复补丁（archive/版本号/assembly-csharp.patch.bytes），没有补丁文件时什么也不做。
    /// </summary>
    public class InjectFix : Singleton<InjectFix>
    {
        public void Inject()
        {
            if (!File.Exists(PathUtils.InjectFixCodePath))
            {
                return;
            }
            if (PatchManager.Load(PathUtils.InjectFixCodePath) == null)
            {
                LogManager.LogWarning("补丁文件存在，但没有可用的补丁虚拟机，未加载：", PathUtils.InjectFixCodePath);
                return;
            }
            LogManager.LogInfo("补丁已加载：", PathUtils.InjectFixCodePath);
        }
    }
}
