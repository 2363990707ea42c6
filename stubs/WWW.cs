// Stand-in for the engine's WWW and WWWForm: a real multipart HTTP POST through HttpClient, which
// honours the standard http_proxy setting (the README points it at the upload stand-in server).
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly MultipartFormDataContent content = new MultipartFormDataContent ();

        public void AddBinaryData (string fieldName, byte[] contents, string fileName, string mimeType)
        {
            var part = new ByteArrayContent (contents);
            part.Headers.ContentType = new MediaTypeHeaderValue (mimeType);
            content.Add (part, fieldName, fileName);
        }
    }

    public class WWW
    {
        readonly Task task;

        /// <summary>Null when the request succeeded.</summary>
        public string error { get; private set; }
        public string text { get; private set; }

        public WWW (string url, WWWForm form)
        {
            task = Post (url, form);
        }

        async Task Post (string url, WWWForm form)
        {
            try {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds (30) }) {
                    var response = await client.PostAsync (url, form.content);
                    text = await response.Content.ReadAsStringAsync ();
                    if (!response.IsSuccessStatusCode)
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            } catch (Exception e) {
                error = e.Message;
            }
        }

        internal void Wait () { task.Wait (); }
    }
}
