// Stand-in for the Unity engine's legacy WWW and WWWForm: a WWW with a form makes a real HTTP POST
// (the fields url-encoded); the frame waits for the answer, as the Host's frames keep game time, not real time.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        }
    }

    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient _Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        volatile bool _Done;
        string _Error;
        string _Text = "";

        public WWW(string url, WWWForm form)
        {
            Post(url, form).GetAwaiter().GetResult();
        }

        /// <summary>Null on success, the message of what went wrong otherwise.</summary>
        public string error
        {
            get { return _Done ? _Error : null; }
        }

        public override bool keepWaiting
        {
            get { return !_Done; }
        }

        async Task Post(string url, WWWForm form)
        {
            try
            {
                if (string.IsNullOrEmpty(url)) throw new ArgumentException("No URL given.");
                var content = new FormUrlEncodedContent(form != null ? form.m_Fields : new List<KeyValuePair<string, string>>());
                using (var response = await _Client.PostAsync(new Uri(url), content).ConfigureAwait(false))
                {
                    _Text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode) _Error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                _Error = e.Message;
            }
            finally
            {
                _Done = true;
            }
        }
    }
}
