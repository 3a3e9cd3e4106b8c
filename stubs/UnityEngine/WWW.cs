// Stand-in for Unity's WWW and WWWForm: a real HTTP request (a form is POSTed). The standard
// proxy setting (http_proxy) decides where it goes.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }

    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
        readonly Task task;
        public string text { get; private set; } = "";
        public string error { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];

        public WWW(string url) : this(url, (WWWForm)null) { }
        public WWW(string url, WWWForm form)
        {
            task = Send(form == null ? client.GetAsync(url) : client.PostAsync(url, new FormUrlEncodedContent(form.fields)));
        }

        async Task Send(Task<HttpResponseMessage> request)
        {
            try
            {
                var response = await request.ConfigureAwait(false);
                bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                text = System.Text.Encoding.UTF8.GetString(bytes);
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e) { error = e.Message; }
        }

        // Frames run faster than real time here, so a coroutine that waits on the request waits for
        // its answer before the frame goes on.
        internal void Finish() => task.Wait();

    }
}
