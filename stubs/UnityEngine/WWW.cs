// Stand-in for the Unity engine's WWW request. Nothing leaves this machine: file:// reads the
// local file, and an http(s) request goes to the loopback address that UNITY_WWW_LOOPBACK names
// (for example 127.0.0.1:8080), keeping the path and query. Without that setting it fails at
// once, as on a phone that is offline.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient sClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        Task mTask;
        byte[] mBytes = new byte[0];
        string mError;

        public WWW(string url)
        {
            this.url = url;
            try
            {
                var uri = new Uri(url);
                if (uri.IsFile)
                {
                    mBytes = File.ReadAllBytes(uri.LocalPath);
                }
                else if (uri.Scheme == "http" || uri.Scheme == "https")
                {
                    mTask = Fetch(Redirect(uri));
                }
                else
                {
                    mError = "Unsupported protocol";
                }
            }
            catch (Exception e)
            {
                mError = e.Message;
            }
        }

        static Uri Redirect(Uri uri)
        {
            string loopback = Environment.GetEnvironmentVariable("UNITY_WWW_LOOPBACK");
            if (string.IsNullOrEmpty(loopback))
            {
                throw new WebException("Cannot resolve destination host");
            }
            var target = new Uri(loopback.Contains("://") ? loopback : "http://" + loopback);
            if (!target.IsLoopback)
            {
                throw new WebException("UNITY_WWW_LOOPBACK must name a loopback address");
            }
            return new UriBuilder(uri) { Scheme = target.Scheme, Host = target.Host, Port = target.Port }.Uri;
        }

        async Task Fetch(Uri uri)
        {
            try
            {
                HttpResponseMessage response = await sClient.GetAsync(uri).ConfigureAwait(false);
                mBytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    mError = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                mError = e.Message;
            }
        }

        public string url { get; }
        public bool isDone => mTask == null || mTask.IsCompleted;
        public string error => isDone ? mError : null;
        public byte[] bytes => isDone ? mBytes : new byte[0];
        public string text => System.Text.Encoding.UTF8.GetString(bytes);

        /// <summary>The image is not decoded: a blank texture stands for it.</summary>
        public Texture2D texture => bytes.Length > 0 ? new Texture2D(0, 0) : null;

        /// <summary>Form-style escaping: a space becomes '+', other reserved bytes %XX.</summary>
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);

        public void Dispose() { }
    }
}
