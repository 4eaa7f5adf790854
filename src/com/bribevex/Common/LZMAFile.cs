/*
 * Compresses one log file with GZip on a thread-pool task while the coroutine yields one frame at
 * a time until the task completes. Errors are logged, not rethrown, so a caller yielding on
 * CompressAsync carries on either way. Progress is reported once, at the end, with the input
 * length passed as both done and total.
 */
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;

namespace com.bribevex.Common
{
    /// <summary>
    /// 日志文件压缩。没有 LZMA 库，这里用 GZip 压缩；在后台线程执行，协程等待完成。
    /// </summary>
    public static class LZMAFile
    {
        public static IEnumerator CompressAsync(string sourceFile, string destFile, ProgressDelegate progress)
        {
            Task task = Task.Run(() => Compress(sourceFile, destFile, progress));
            while (!task.IsCompleted)
            {
                yield return null;
            }
            if (task.IsFaulted)
            {
                LogManager.LogException(task.Exception.GetBaseException());
            }
        }

        private static void Compress(string sourceFile, string destFile, ProgressDelegate progress)
        {
            using (var input = File.OpenRead(sourceFile))
            using (var output = File.Create(destFile))
            using (var gzip = new GZipStream(output, CompressionLevel.Optimal))
            {
                input.CopyTo(gzip);
                progress?.Invoke(input.Length, input.Length);
            }
        }
    }
}
