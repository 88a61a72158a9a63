// Stand-in for the engine's web transport: a real GET through the http_proxy, on a background task.
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    internal sealed class WebGet
    {
        public string text, error;
        public long responseCode;
        public ulong downloadedBytes;
        readonly Task m_Task;
        public bool isDone => m_Task.IsCompleted;

        public WebGet(string url)
        {
            string proxy = Environment.GetEnvironmentVariable("http_proxy");
            if (string.IsNullOrEmpty(proxy))
            {
                // No proxy: like a device offline, fail at once and connect to nothing.
                error = "Cannot connect to destination host";
                m_Task = Task.CompletedTask;
                return;
            }
            m_Task = Task.Run(async () =>
            {
                try
                {
                    using var client = new HttpClient(new HttpClientHandler { Proxy = new WebProxy(proxy), UseProxy = true });
                    using var reply = await client.GetAsync(url);
                    byte[] body = await reply.Content.ReadAsByteArrayAsync();
                    downloadedBytes = (ulong)body.Length;
                    text = Encoding.UTF8.GetString(body);
                    responseCode = (long)reply.StatusCode;
                    if (!reply.IsSuccessStatusCode) error = "HTTP/1.1 " + responseCode + " " + reply.ReasonPhrase;
                }
                catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
                {
                    error = e.Message;
                }
            });
        }
    }
}
