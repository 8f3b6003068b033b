// Stand-in for Unity's WWW (a real HTTP GET, or POST with headers) and for AndroidJavaObject, the
// bridge to the channel SDK on the device. The SDK (sign-in and billing) is a device service that
// is not rebuilt: each call is printed with its arguments and answers nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        private readonly Task _task;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
            if (postData != null) request.Content = new ByteArrayContent(postData);
            if (headers != null)
                foreach (var h in headers)
                    if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
                        request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
            _task = Run(request);
            lock (Engine.PendingRequests) Engine.PendingRequests.Add(_task);
        }

        private async Task Run(HttpRequestMessage request)
        {
            try
            {
                HttpResponseMessage response = await Client.SendAsync(request).ConfigureAwait(false);
                bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
                bytes = new byte[0];
            }
        }

        public bool isDone { get { return _task.IsCompleted; } }
        public string error { get; private set; }
        public byte[] bytes { get; private set; }
        public string text { get { return bytes == null ? null : System.Text.Encoding.UTF8.GetString(bytes); } }
        public override bool keepWaiting { get { return !isDone; } }
    }

    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args)
        {
            Console.WriteLine("[SDK] new " + className + "(" + Join(args) + ")");
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("[SDK] " + methodName + "(" + Join(args) + ")");
        }

        /// <summary>The device is not here: every answer is the type's default.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return default(T);
        }

        private static string Join(object[] args)
        {
            return string.Join(", ", (args ?? new object[0]).Select(a => a is string ? "\"" + a + "\"" : a is bool ? a.ToString().ToLowerInvariant() : Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture)));
        }
    }
}
