// Stand-in for Unity's WWW, written for this project: a synchronous HTTP GET done at construction.
using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

        /// <summary>When set ("host:port"), every request goes there instead of to its URL's own host: a test's local server.</summary>
        internal static string redirectHost;

        readonly string url;
        readonly byte[] body;
        Texture2D tex;

        public WWW(string url)
        {
            this.url = url;
            try
            {
                Uri uri = new Uri(url);
                if (redirectHost != null) uri = new Uri("http://" + redirectHost + uri.PathAndQuery);
                using var request = new HttpRequestMessage(HttpMethod.Get, uri);
                using HttpResponseMessage response = client.Send(request);
                using Stream stream = response.Content.ReadAsStream();
                using var ms = new MemoryStream();
                stream.CopyTo(ms);
                body = ms.ToArray();
            }
            catch (Exception)
            {
                body = Array.Empty<byte>();
            }
        }

        public bool isDone => true;

        public string data => Encoding.UTF8.GetString(body);

        // Width and height come from the PNG header (IHDR) of the body; 0x0 when the body is not a PNG.
        public Texture2D texture
        {
            get
            {
                if (tex == null)
                {
                    int w = 0, h = 0;
                    byte[] sig = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
                    if (body.Length >= 24 && body.AsSpan(0, 8).SequenceEqual(sig))
                    {
                        w = (body[16] << 24) | (body[17] << 16) | (body[18] << 8) | body[19];
                        h = (body[20] << 24) | (body[21] << 16) | (body[22] << 8) | body[23];
                    }
                    tex = new Texture2D(url, w, h);
                }
                return tex;
            }
        }
    }
}
