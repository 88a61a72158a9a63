// Stand-in for the engine's WWW: a GET through the web stand-in; a coroutine yielding it resumes when done.
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        readonly WebGet m_Get;
        public WWW(string url) { m_Get = new WebGet(url); }

        public bool isDone => m_Get.isDone;
        public string error => isDone ? m_Get.error : null;
        public string text => isDone ? m_Get.text ?? "" : "";
        public override bool keepWaiting => !isDone;
    }
}
