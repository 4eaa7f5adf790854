/*
 * Uploads compressed log files as a coroutine. UploadLogFiles checks the setting and the busy
 * flag. UploadLogFilesAsync compresses the logs and then runs UploadLogZipFilesAsync, which posts
 * each zip file on a background task while the main thread polls for it every frame. The zip files
 * are deleted only when every post succeeds; on failure the error is logged and the files stay in
 * place. _isUploading is shared by the entry point and the coroutine, so a call made while an
 * upload is running is dropped.
 */
using System;
using System.Collections;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 日志上传：压缩日志后把 logzip 目录里的文件逐个 POST 到日志服务器，完成后删除。
    /// </summary>
    public class HttpManager
    {
        /// <summary>
        /// One client is reused for every post, and a single request taking longer than 30 seconds
        /// faults the whole upload task.
        /// </summary>
        private static readonly HttpClient s_HttpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        /// <summary>
        /// 启动时会连续调用两次，上一次还没结束时新的调用被忽略，避免重复上传同一批文件。
        /// </summary>
        private bool _isUploading;

        public void UploadLogFiles()
        {
            if (!ManagerMediator.GameRecord.System.IsUploadLogFiles || _isUploading)
            {
                return;
            }
            _isUploading = true;
            ContextEntranceUtils.StaticStartCoroutine(UploadLogFilesAsync());
        }

        private IEnumerator UploadLogFilesAsync()
        {
            yield return Singleton<LogManager>.Instance.CompressAllLogFiles();
            yield return UploadLogZipFilesAsync();
            // The flag is cleared even when the upload step exits early with no files or after a
            // failure, so a later call can start again.
            _isUploading = false;
        }

        private IEnumerator UploadLogZipFilesAsync()
        {
            string[] files = Singleton<LogManager>.Instance.GetLogZipFiles();
            if (files == null || files.Length == 0)
            {
                yield break;
            }

            string url = PathUtils.LogUploadUrl;
            // 上传在后台线程进行，主线程每帧检查是否完成
            Task<string> upload = Task.Run(() => PostFiles(url, files));
            // WaitUntil is checked on the main thread each frame, so the logging and deletion
            // after it don't run on the task's thread.
            yield return new WaitUntil(() => upload.IsCompleted);
            if (upload.IsFaulted)
            {
                LogManager.LogError("日志上传失败 ", url, " ", upload.Exception.GetBaseException().Message);
                yield break;
            }
            LogManager.LogInfo("日志上传结果 ", url, " ", upload.Result);
            Singleton<LogManager>.Instance.DeleteLogZipFiles();
        }

        private static async Task<string> PostFiles(string url, string[] files)
        {
            string result = string.Empty;
            foreach (var file in files)
            {
                using (var content = new ByteArrayContent(File.ReadAllBytes(file)))
                using (var response = await s_HttpClient.PostAsync(url, content))
                {
                    // A non-success status throws and faults the task, so later files are not sent
                    // and the caller logs the error instead of deleting.
                    response.EnsureSuccessStatusCode();
                    // For two files the result reads "a.zip:200 b.zip:200 ", with a trailing
                    // space.
                    result = string.Concat(result, Path.GetFileName(file), ":", ((int)response.StatusCode).ToString(), " ");
                }
            }
            return result;
        }
    }
}
