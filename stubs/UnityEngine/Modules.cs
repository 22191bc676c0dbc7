// Stand-in for the Unity modules and packages that src/ uses (UI, TextMeshPro, networking, events,
// scene management, post-processing): only the members that src/ uses. A web request is a real HTTP
// GET through the framework's HttpClient.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        float current;
        public float minValue = 0f, maxValue = 1f;

        public float value
        {
            get => current;
            set => current = Math.Clamp(value, minValue, maxValue);
        }
    }

    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class Image : MonoBehaviour
    {
        float fill = 1f;

        public Sprite sprite { get; set; }

        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp01(value);
        }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.MonoBehaviour
    {
        public string text { get; set; }
    }
}

namespace UnityEngine.Networking
{
    public sealed class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public sealed class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public sealed class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        string url;

        public static UnityWebRequest Get(string uri) => new UnityWebRequest { url = uri };

        /// <summary>Null on success; the failure or the HTTP error status otherwise.</summary>
        public string error { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var operation = new UnityWebRequestAsyncOperation();
            _ = Fetch(operation);
            return operation;
        }

        async Task Fetch(AsyncOperation operation)
        {
            try
            {
                using var response = await client.GetAsync(url).ConfigureAwait(false);
                downloadHandler.text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode) error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            operation.isDone = true;
        }

        /// <summary>The engine frees the request's native memory here; this one holds none, as Fetch releases the reply.</summary>
        public void Dispose()
        {
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>AddListener stands for the calls that the Inspector binds.</summary>
    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (var call in calls.ToArray()) call();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive,
    }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    /// <summary>Keeps the open scenes by build index; the player starts with scene 0 open.</summary>
    public static class SceneManager
    {
        static readonly List<int> open = new List<int> { 0 };

        public static int sceneCount => open.Count;

        public static Scene GetSceneAt(int index) => new Scene { buildIndex = open[index] };

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single) open.Clear();
            open.Add(sceneBuildIndex);
        }

        internal static void Reset()
        {
            open.Clear();
            open.Add(0);
        }
    }
}

namespace UnityEngine.PostProcessing
{
    public class PostProcessingBehaviour : MonoBehaviour
    {
    }
}

// Named only by a `using` in src/. A namespace crosses to another assembly only with a type in it,
// so each holds one empty internal type.
namespace UnityEngine.Serialization
{
    static class Named
    {
    }
}

namespace UnityEngine.Advertisements
{
    static class Named
    {
    }
}

namespace MaterialUI
{
    static class Named
    {
    }
}
