// Stands in for UnityEngine.WWW and WWWForm: there is no network, so every request ends on the next frame with an error.
using System.Collections.Generic;

namespace UnityEngine
{
    public class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    public class WWW : CustomYieldInstruction
    {
        private readonly int startFrame;

        public WWW(string url)
        {
            this.url = url;
            startFrame = Time.frameCount;
        }

        public WWW(string url, WWWForm form) : this(url)
        {
        }

        public string url { get; private set; }

        /// <summary>Done from the frame after the request was made.</summary>
        public bool isDone { get { return Time.frameCount > startFrame; } }

        public string error
        {
            get
            {
                if (!isDone) return null;
                return string.IsNullOrEmpty(url) ? "Malformed URL" : "Cannot resolve destination host";
            }
        }

        /// <summary>As offline: the 8x8 placeholder texture of a failed download.</summary>
        public Texture2D texture { get { return new Texture2D(8, 8) { filterMode = FilterMode.Bilinear, wrapMode = TextureWrapMode.Repeat }; } }

        public override bool keepWaiting { get { return !isDone; } }
    }
}
