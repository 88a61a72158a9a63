// Stand-in for the engine's UnityWebRequest (GET only), its download handler and its operation.
namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        readonly string m_Url;
        WebGet m_Get;
        UnityWebRequest(string url) { m_Url = url; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri); }
        /// <summary>
        /// Calling this again here starts a new request, whereas Unity throws once a request has
        /// already been sent.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            m_Get = new WebGet(m_Url);
            return new UnityWebRequestAsyncOperation(this);
        }

        public bool isDone => m_Get != null && m_Get.isDone;
        public string error => isDone ? m_Get.error : null;
        public bool isNetworkError => isDone && m_Get.error != null && m_Get.responseCode == 0;
        public bool isHttpError => isDone && m_Get.responseCode >= 400;
        public long responseCode => isDone ? m_Get.responseCode : 0;
        public ulong downloadedBytes => isDone ? m_Get.downloadedBytes : 0;
        public DownloadHandler downloadHandler => new DownloadHandler(isDone ? m_Get.text : null);
        public void Dispose() { m_Get = null; }
    }

    public class DownloadHandler
    {
        public readonly string text;
        internal DownloadHandler(string text) { this.text = text; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public readonly UnityWebRequest webRequest;
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }
        public override bool isDone => webRequest.isDone;
    }
}
