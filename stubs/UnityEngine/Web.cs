// Stand-in for the Unity engine: web requests (real HTTP), scene loading and the analytics service.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    /// <summary>
    /// A GET, or a url-encoded POST of a form. When Host.SiteAddress is set, it replaces the scheme
    /// and host of the address, so the game's fixed site addresses reach the local stand-in site.
    /// </summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<(string text, string error)> request;

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            request = Send(Redirect(url), form);
        }

        static string Redirect(string url)
        {
            if (string.IsNullOrEmpty(Host.SiteAddress))
                return url;
            return Host.SiteAddress.TrimEnd('/') + new Uri(url).PathAndQuery;
        }

        static async Task<(string, string)> Send(string url, WWWForm form)
        {
            try
            {
                using HttpResponseMessage response = form == null
                    ? await client.GetAsync(url)
                    : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                string body = await response.Content.ReadAsStringAsync();
                return response.IsSuccessStatusCode ? (body, null) : (body, (int)response.StatusCode + " " + response.ReasonPhrase);
            }
            catch (Exception e)
            {
                return ("", e.Message);
            }
        }

        internal void WaitUntilDone() => request.Wait();
        public string text => request.Result.text;
        public string error => request.Result.error;

        /// <summary>The response is already released once it is read; nothing else is held.</summary>
        public void Dispose()
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is built at the end of the frame by the builder the host registered.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Host.pendingScene = sceneBuildIndex;
        }
    }
}

namespace UnityEngine.Analytics
{
    /// <summary>Stand-in for the analytics service: each event is printed on one line and kept in Host.AnalyticsEvents.</summary>
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            var values = new Dictionary<string, object>(eventData);
            Host.AnalyticsEvents.Add((customEventName, values));
            Console.WriteLine("[analytics] " + customEventName + " " + string.Join(" ", values.Select(v => v.Key + "=" + v.Value)));
        }
    }
}
