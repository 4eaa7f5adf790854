/*
 * Sends JSON POSTs on the thread pool through one shared HttpClient. Successful response bodies,
 * tagged with the caller's type, go into a concurrent queue that the main thread polls with
 * HasBufferedMessage and GetBufferedMessage. Failures, including timeouts and non-2xx codes, are
 * logged and reported to errorHandlerAction on the main thread through UnityMainThreadDispatcher.
 * Init must run before the first send so that both the client and the dispatcher exist.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace com.bribevex.SDK.Http
{
    /// <summary>
    /// HTTP 短连接：POST JSON，回包排队等主线程取走；失败、超时或非 2xx 时在主线程调用 errorHandlerAction。
    /// </summary>
    public static class NetworkManager
    {
        private static HttpClient _client;
        private static UnityMainThreadDispatcher _dispatcher;
        private static readonly ConcurrentQueue<Message> _messages = new ConcurrentQueue<Message>();

        /// <summary>
        /// 网络错误回调（主线程）。
        /// </summary>
        public static Action errorHandlerAction;

        /// <summary>
        /// 须在主线程调用。
        /// </summary>
        public static void Init()
        {
            if (_client == null)
            {
                _client = new HttpClient();
            }
            _dispatcher = UnityMainThreadDispatcher.Instance;
        }

        public static bool HasBufferedMessage()
        {
            return !_messages.IsEmpty;
        }

        public static Message GetBufferedMessage()
        {
            Message msg;
            // On an empty queue TryDequeue leaves msg at its default value, which is what gets
            // returned.
            _messages.TryDequeue(out msg);
            return msg;
        }

        /// <summary>
        /// 异步 POST body 到 url，回包以 type 入队。
        /// </summary>
        public static void SendMessage(string url, string type, byte[] body, int timeoutMs)
        {
            Task.Run(() => Post(url, type, body, timeoutMs));
        }

        private static async Task Post(string url, string type, byte[] body, int timeoutMs)
        {
            string error;
            try
            {
                // One token bounds both the request and the body read, so 5000 ms covers the whole
                // exchange; cancellation surfaces as an exception caught below.
                using (CancellationTokenSource cts = new CancellationTokenSource(timeoutMs))
                using (ByteArrayContent content = new ByteArrayContent(body))
                {
                    content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                    using (HttpResponseMessage response = await _client.PostAsync(url, content, cts.Token))
                    {
                        byte[] payload = await response.Content.ReadAsByteArrayAsync(cts.Token);
                        if (response.IsSuccessStatusCode)
                        {
                            _messages.Enqueue(new Message { Type = type, Payload = payload });
                            return;
                        }
                        // A non-2xx body has been read but is dropped; a 404, for example, reports
                        // "HTTP 404".
                        error = "HTTP " + (int)response.StatusCode;
                    }
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            // Only failures go through the dispatcher; successes are never reported here and reach
            // the main thread only by polling the queue.
            _dispatcher.Enqueue(() =>
            {
                Debug.LogWarning("NetworkManager " + type + ": " + error);
                if (errorHandlerAction != null)
                {
                    errorHandlerAction();
                }
            });
        }

        /// <summary>
        /// 设备标识
        /// </summary>
        public static string GetUDID()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }
    }
}
