// Stand-in for the Unity engine's WWW download: a real HTTP GET through .NET's HttpClient (so the
// standard http_proxy setting applies), or a file read for a file:// address.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        readonly Task<byte[]> download;

        /// <summary>
        /// An address with no scheme is taken as http://.
        /// </summary>
        public WWW(string url)
        {
            if (!url.Contains("://"))
            {
                url = "http://" + url;
            }
            download = url.StartsWith("file://") ? Task.Run(() => File.ReadAllBytes(new Uri(url).LocalPath)) : Get(url);
        }

        static async Task<byte[]> Get(string url)
        {
            using (HttpClient client = new HttpClient())
            {
                HttpResponseMessage response = await client.GetAsync(url);
                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
                }
                return await response.Content.ReadAsByteArrayAsync();
            }
        }

        public bool isDone { get { return download.IsCompleted; } }

        public string error { get { return download.IsFaulted ? download.Exception.GetBaseException().Message : null; } }

        byte[] bytes { get { return download.IsCompletedSuccessfully ? download.Result : new byte[0]; } }

        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        public int bytesDownloaded { get { return bytes.Length; } }

        /// <summary>
        /// Width and height come from the PNG header; anything else gives an 8x8 texture.
        /// </summary>
        public Texture2D texture
        {
            get
            {
                byte[] b = bytes;
                bool png = b.Length >= 24 && Encoding.ASCII.GetString(b, 1, 3) == "PNG";
                return png ? new Texture2D(BigEndian(b, 16), BigEndian(b, 20)) : new Texture2D(8, 8);
            }
        }

        static int BigEndian(byte[] b, int at)
        {
            return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
        }

        public void Dispose()
        {
        }
    }
}
